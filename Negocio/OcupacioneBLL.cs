/*
 * Returns the Ocupaciones list from OcupacionesDAL.Traer. Only the string argument is passed, so
 * no filter applies. Exceptions are rethrown as the same object.
 */
using System;
using System.Collections.Generic;
using Entidad;
using Persistencia;

namespace Negocio
{
    public class OcupacioneBLL
    {
        public List<Ocupaciones> Traer(string strCadena)
        {
            try
            {
                OcupacionesDAL objOcupacionesDAL = new OcupacionesDAL();
                return objOcupacionesDAL.Traer(strCadena);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
