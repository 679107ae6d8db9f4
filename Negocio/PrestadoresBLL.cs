/*
 * Sends Prestadores requests to a new PrestadoresDAL on each call. These cover the two
 * PrestadorLogin overloads, Prestadores lists by Especialidades code or by prestador code, the
 * blnAtiendeMutual flag, and DataTables of timetables and daily turns. The two login overloads
 * have no handler, so their exceptions propagate directly. Of the other methods, some rethrow with
 * throw ex and some with a bare throw;.
 */
using System;
using System.Collections.Generic;
using Persistencia;
using Entidad;
using System.Data;

namespace Negocio
{
    public class PrestadoresBLL
    {
        /// <summary>
        /// This overload takes only the string argument and returns nothing. It can report a
        /// problem only by letting the PrestadoresDAL exception reach the caller.
        /// </summary>
        public void PrestadorLogin(string Cadena)
        {
            Persistencia.PrestadoresDAL objPrestadorDAL = new PrestadoresDAL();
            objPrestadorDAL.PrestadorLogin(Cadena);

        }
        /// <summary>
        /// This overload returns PrestadoresDAL's list for strUsuario unchanged. Nothing here
        /// checks whether that list is empty.
        /// </summary>
        public List <Prestadores> PrestadorLogin(string strCadena, string strUsuario)
        {
            Persistencia.PrestadoresDAL objPrestadorDAL = new PrestadoresDAL();
            return objPrestadorDAL.PrestadorLogin(strCadena, strUsuario);

        }
        // Trae los prestadores según la especialidad seleccionada
        public System.Collections.Generic.List<Entidad.Prestadores> TraerPrestadoresByEspecialidad (string strCadena, int intCodEspecialidad, int intDni)
        {
            try

            {
                // intDni is forwarded alongside the Especialidades code, and the DAL applies both
                // as it sees fit.
                Persistencia.PrestadoresDAL objPrestadoresDAL = new PrestadoresDAL();
                return objPrestadoresDAL.TraerPrestadoresByEspecialidad (strCadena, intCodEspecialidad, intDni);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// This returns a list even for a single prestador code, because that is the shape
        /// PrestadoresDAL.Traer returns.
        /// </summary>
        public System.Collections.Generic.List<Entidad.Prestadores> Traer(string strCadena, int intPrestador)
        {
            try

            {
                Persistencia.PrestadoresDAL objPrestadoresDAL = new PrestadoresDAL();
                return objPrestadoresDAL.Traer(strCadena, intPrestador);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
     
        /// <summary>
        /// The answer for this prestador and mutual pair comes straight from
        /// PrestadoresDAL.blnAtiendeMutual.
        /// </summary>
        public bool blnAtiendeMutual(string strCadena, int intPrestador, int intMutual)
        {
            try

            {
                Persistencia.PrestadoresDAL objPrestadoresDAL = new PrestadoresDAL();
                return objPrestadoresDAL.blnAtiendeMutual(strCadena, intPrestador, intMutual);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        //trae los días y horarios del prestador
        public DataTable TraeHorariosPrestador(string strCadena, int intPrestador)
        {
            try
            {
                // The table is returned as PrestadoresDAL.TraeHorariosPrestador builds it, with no
                // reshaping here.
                Persistencia.PrestadoresDAL objPersistencia = new Persistencia.PrestadoresDAL();
                return objPersistencia.TraeHorariosPrestador(strCadena, intPrestador);
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Trae las consultas diarias del prestador
        /// </summary>
        public System.Data.DataTable dtTraerDiarioDeTurnos(string strCadena, int intPrestador, DateTime dtFecha)
        {
            // Only one day, dtFecha, is passed. Any range over several days must be built by the
            // caller.
            try
            {
                PrestadoresDAL objPersistencia = new PrestadoresDAL();
                return objPersistencia.dtTraerDiarioDeTurnos(strCadena, intPrestador, dtFecha);

            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// This takes the same arguments as dtTraerDiarioDeTurnos. In this layer the two methods
        /// are identical except for the DAL method they call.
        /// </summary>
        public System.Data.DataTable dtTraerDiarioDeTurnosCetes(string strCadena, int intPrestador, DateTime dtFecha)
        {
            try
            {
                PrestadoresDAL objPersistencia = new PrestadoresDAL();
                return objPersistencia.dtTraerDiarioDeTurnosCetes(strCadena, intPrestador, dtFecha);

            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
