/*
 * Routes patient operations to a new PacientesDAL on each call: the login check, the record
 * lookup, the current and historic turn tables, turn cancellation, the password change and the
 * record update. VerificarDNI is the one method that does its own work without the data layer. It
 * signals bad input only by throwing, and returns normally when the input is valid.
 */
using System;
using System.Collections.Generic;
using Persistencia;
using Entidad;
using System.Data;

namespace Negocio
{
    public class PacientesBLL
    {
        // Valida que el paciente exista y que la contraseña corresponda
        public bool PacienteLogin(string strCadena, string strHC, string strContraseña)
        {
            try
            {
                // strHC stays a string on this path. Callers that need the numeric check must call
                // VerificarDNI themselves, because login does not call it.
                Persistencia.PacientesDAL objPacientesDAL = new PacientesDAL();
                return objPacientesDAL.PacienteLogin(strCadena, strHC, strContraseña);

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        // Valida que el dni no tenga letras
        public void VerificarDNI(string strHC)
        {
            try
            {
                int hc;
                // The character loop rejects signs and spaces that int.TryParse alone would
                // accept. For example, "-123" and " 123" both parse, but both fail here. A null
                // strHC throws NullReferenceException at this loop, and the catch below passes it
                // on.
                foreach (char c in strHC)
                {
                    if (!char.IsNumber(c))
                        throw new Exception("DNI Incorrecto.");
                }

                // TryParse rejects what the loop lets through. An empty string skips the loop but
                // fails to parse. A value past int.MaxValue, such as "99999999999", overflows.
                // Non-ASCII characters that char.IsNumber accepts, such as '²', also fail.
                if (!int.TryParse(strHC, out hc))
                    throw new Exception("DNI Incorrecto.");
            }

            catch (Exception ex)
            {
                // Both validation failures leave through here as a plain Exception with the
                // message "DNI Incorrecto.", so callers cannot tell the two checks apart.
                throw ex;
            }
        }
        /// <summary>
        /// The HC is an int here, unlike the string form used by PacienteLogin. The method returns
        /// a list even though it looks up one HC.
        /// </summary>
        public List<Pacientes> Traer(string strCadena, int HC)
        {
            try
            {
                Persistencia.PacientesDAL objPacientesDAL = new PacientesDAL();
                return objPacientesDAL.Traer(strCadena, HC);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// The current and historic turn tables come from two separate DAL calls that take the same
        /// arguments. This layer does no date split of its own.
        /// </summary>
        public DataTable TraerTurnosPaciente(string strCadena, int intHC)
        {
            try
            {
                PacientesDAL objpersistencia = new PacientesDAL();
                return objpersistencia.TraerTurnosPaciente(strCadena, intHC);

            }
            catch (Exception)
            {

                throw;
            }
        }
        public DataTable TraerHistoricoTurnosPaciente(string strCadena, int intHC)
        {
            try
            {
                PacientesDAL objpersistencia = new PacientesDAL();
                return objpersistencia.TraerHistoricoTurnosPaciente(strCadena, intHC);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Cancellation is by turn number alone. The boolean from
        /// PacientesDAL.CancelarTurnoPaciente is returned as is.
        /// </summary>
        public bool CancelarTurnoPaciente(string strCadena, int intTurno)
        {
            try
            {
                PacientesDAL objpersistencia = new PacientesDAL();
                return objpersistencia.CancelarTurnoPaciente(strCadena, intTurno);

            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// strPass goes to PacientesDAL exactly as received. No length or format rule is applied in
        /// this layer.
        /// </summary>
        public bool blnModificarPassword(string strCadena, int intHC, string strPass)
        {
            try
            {
                Persistencia.PacientesDAL objPacientesDAL = new PacientesDAL();
                return objPacientesDAL.blnModificarPassword(strCadena, intHC, strPass);

            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// The whole Pacientes object is handed over, so PacientesDAL.ModificarPaciente decides
        /// which fields are written.
        /// </summary>
        public bool ModificarPaciente(string strCadena, Pacientes objPaciente)
        {
            try
            {
                Persistencia.PacientesDAL objPacientesDAL = new PacientesDAL();
                return objPacientesDAL.ModificarPaciente(strCadena, objPaciente);

            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
