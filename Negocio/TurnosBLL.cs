using System;
using System.Collections.Generic;
using Entidad;
using System.Data;
using Persistencia;

namespace Negocio
{
    /// <summary>
    /// Mirrors several AgendaBLL methods but goes through TurnosDAL, with a new instance per call.
    /// </summary>
    public class TurnosBLL
    {
        /// <summary>
        /// This method, TraerHorariosDiariosMBAS and TraerHorariosDiarios share one signature. They
        /// differ only in the TurnosDAL method called.
        /// </summary>
        public DataTable TraerHorariosDiariosMerlo(string strCadena, int intPrestador, DateTime dtFecha, int intHC)
        {
            try
            {
                TurnosDAL objPersistencia = new TurnosDAL();
                return objPersistencia.TraerHorariosDiariosMerlo(strCadena, intPrestador, dtFecha, intHC);
            }
            catch (Exception)
            {

                throw;
            }
        }
        public DataTable TraerHorariosDiariosMBAS(string strCadena, int intPrestador, DateTime dtFecha, int intHC)
        {
            try
            {
                TurnosDAL objPersistencia = new TurnosDAL();
                return objPersistencia.TraerHorariosDiariosMBAS(strCadena, intPrestador, dtFecha, intHC);
            }
            catch (Exception)
            {

                throw;
            }
        }
        public DataTable TraerHorariosDiarios(string strCadena, int intPrestador, DateTime dtFecha, int intHC)
        {
            try
            {
                TurnosDAL objPersistencia = new TurnosDAL();
                return objPersistencia.TraerHorariosDiarios(strCadena, intPrestador, dtFecha, intHC);
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Same signature as AgendaBLL.blnControlaPrimeraVez, but goes through TurnosDAL.
        /// </summary>
        public bool blnControlaPrimeraVez(string strCadena, int intPrestador, int intHC)
        {
            try
            {
                TurnosDAL objPersistencia = new TurnosDAL();
                return objPersistencia.blnControlaPrimeraVez(strCadena, intPrestador, intHC);
            }
            catch (Exception)
            {

                throw;
            }

        }
        /// <summary>
        /// Adds a Mutual argument to what AgendaBLL.TraerAgenda takes. A null date is handed to the
        /// DAL as is.
        /// </summary>
        public DataTable TraerAgenda(string strCadena, int intPrestador, int intHC, DateTime? dtmFechaSeleccionada, int Mutual)
        {
            try
            {
                TurnosDAL objPersistencia = new TurnosDAL();
                return objPersistencia.TraerAgenda(strCadena, intPrestador, intHC, dtmFechaSeleccionada, Mutual);
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// intEstudioSeleccionado may be null, which makes this one method cover what AgendaBLL
        /// splits into AgregarTurno and AgregarTurnoEstudio.
        /// </summary>
        public string AgregarTurno(string strCadena, int intCodigo, int intPaciente, int intMutualSeleccionada, int? intEstudioSeleccionado)
        {
            try
            {
                TurnosDAL objPersistencia = new TurnosDAL();
                return objPersistencia.AgregarTurno(strCadena, intCodigo, intPaciente, intMutualSeleccionada, intEstudioSeleccionado);
            }
            catch (Exception)
            {

                throw;
            }
        }

        public DataTable TraerTurnosPaciente(string strCadena, int intHC)
        {
            try
            {
                TurnosDAL objpersistencia = new TurnosDAL();
                return objpersistencia.TraerTurnosPaciente(strCadena, intHC);

            }
            catch (Exception)
            {
                throw;
            }
        }
 
        /// <summary>
        /// intCodigo is a turn code, since MostrarTurno passes Session["Turno"]. Callers take [0],
        /// so an empty list throws there.
        /// </summary>
        public List<Turnos> TraerTurnosCompletoPaciente(string strCadena, int intCodigo)
        {
            try
            {
                TurnosDAL objpersistencia = new TurnosDAL();
                return objpersistencia.TraerTurnosCompletoPaciente(strCadena, intCodigo);

            }
            catch (Exception)
            {
                throw;
            }
        }
     
   }
}
