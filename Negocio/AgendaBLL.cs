/*
 * Passes agenda requests straight through to a new AgendaDAL created on each call, and returns its
 * tables, strings and flags unchanged. The class holds no state, so its methods can be called in
 * any order. Each try/catch uses a bare throw;, so the caller gets the data layer's exception with
 * its original stack trace.
 */
using System;
using Entidad;
using System.Data;
using Persistencia;

namespace Negocio
{
    public class AgendaBLL
    {
        /// <summary>
        /// The nullable date reaches AgendaDAL exactly as given. A null selection is not defaulted
        /// here, so how it is read is left to the data layer.
        /// </summary>
        public DataTable TraerAgenda(string strCadena, int intPrestador, int intHC, DateTime ?dtmFechaSeleccionada)
        {
            try
            {
                AgendaDAL objPersistencia = new AgendaDAL();
                return objPersistencia.TraerAgenda(strCadena, intPrestador, intHC, dtmFechaSeleccionada);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// This query is keyed by mutual and study instead of by prestador and HC as in
        /// TraerAgenda. The table is returned exactly as AgendaDAL builds it.
        /// </summary>
        public DataTable TraerAgendaEquipo(string strCadena, int intMutual, int intEstudio)
        {
            try
            {
                AgendaDAL objPersistencia = new AgendaDAL();
                return objPersistencia.TraerAgendaEquipo(strCadena, intMutual, intEstudio);
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// This is the per-day counterpart of TraerAgenda. The date is not nullable, so a concrete
        /// day must always be passed.
        /// </summary>
        public DataTable TraerHorariosDiarios(string strCadena, int intPrestador, DateTime dtFecha, int intHC)
        {
            try
            {
                AgendaDAL objPersistencia = new AgendaDAL();
                return objPersistencia.TraerHorariosDiarios(strCadena, intPrestador, dtFecha, intHC);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// This is the study-keyed per-day query. Its argument order differs from
        /// TraerHorariosDiarios: mutual and study come first and the date comes last.
        /// </summary>
        public DataTable TraerHorariosDiariosEstudio(string strCadena, int intMutual, int intEstudio, DateTime dtFecha)
        {
            try
            {
                AgendaDAL objPersistencia = new AgendaDAL();
                return objPersistencia.TraerHorariosDiariosEstudio(strCadena, intMutual, intEstudio, dtFecha);
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// The returned string is whatever AgendaDAL.AgregarTurno produces. It is not checked here,
        /// so callers must read its meaning themselves.
        /// </summary>
        public string AgregarTurno(string strCadena, int intCodigo, int intPaciente, int intMutualSeleccionada)
        {
            try
            {
                AgendaDAL objPersistencia = new AgendaDAL();
                return objPersistencia.AgregarTurno(strCadena, intCodigo, intPaciente, intMutualSeleccionada);
            }
            catch (Exception)
            {

                throw;
            }

        }
        /// <summary>
        /// This matches AgregarTurno but also forwards intEstudio, and it goes to the DAL's study
        /// booking method.
        /// </summary>
        public string AgregarTurnoEstudio(string strCadena, int intCodigo, int intPaciente, int intMutualSeleccionada, int intEstudio)
        {
            try
            {
                AgendaDAL objPersistencia = new AgendaDAL();
                return objPersistencia.AgregarTurnoEstudio(strCadena, intCodigo, intPaciente, intMutualSeleccionada,intEstudio);
            }
            catch (Exception)
            {

                throw;
            }

        }
        /// <summary>
        /// The boolean from AgendaDAL.blnControlaPrimeraVez for this prestador and HC pair is
        /// returned as is.
        /// </summary>
        public bool blnControlaPrimeraVez(string strCadena, int intPrestador, int intHC)
        {
            try
            {
                AgendaDAL objPersistencia = new AgendaDAL();
                return objPersistencia.blnControlaPrimeraVez(strCadena, intPrestador, intHC);
            }
            catch (Exception)
            {

                throw;
            }

        }
    }
}
