/*
 * Returns the PrestadoresTurnos list that PrestadoresTurnosDAL.Traer gives for
 * intCodigoEspecialidad, using a new DAL on each call. No filtering or ordering is added here. Any
 * exception is rethrown to the caller as the same object.
 */
using System;
using System.Collections.Generic;
using Persistencia;
using Entidad;

namespace Negocio
{
    public class PrestadoresTurnosBLL
    {
        public System.Collections.Generic.List<PrestadoresTurnos> Traer(string strCadena, int intCodigoEspecialidad)
        {
            try

            {
                Persistencia.PrestadoresTurnosDAL objPrestadorTurnoDAL = new PrestadoresTurnosDAL();
                return objPrestadorTurnoDAL.Traer(strCadena, intCodigoEspecialidad);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
