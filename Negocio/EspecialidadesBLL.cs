/*
 * Returns the Especialidades list that EspecialidadesDAL gives for intCodigo, using a new DAL on
 * every call. Any exception is passed back to the caller as the same object, with no wrapping or
 * logging.
 */
using System;
using System.Collections.Generic;
using Persistencia;
using Entidad;

namespace Negocio
{
    public class EspecialidadesBLL
    {
        public List <Especialidades> TraerEspecialidades(string strCadena, int intCodigo)
        {
            try
            {
                Persistencia.EspecialidadesDAL objEspecialidadesDAL = new EspecialidadesDAL();
                return objEspecialidadesDAL.TraerEspecialidades(strCadena, intCodigo);

                }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
