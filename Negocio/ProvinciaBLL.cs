/*
 * Returns the full Provincia list from ProvinciaDAL.Traer using only the string argument, so no
 * filter applies. Any exception is rethrown to the caller as the same object.
 */
using System;
using System.Collections.Generic;
using Persistencia;
using Entidad;

namespace Negocio
{
    public class ProvinciaBLL
    {
        public System.Collections.Generic.List<Entidad.Provincia> Traer(string strCadena)
        {
            try

            {
                Persistencia.ProvinciaDAL objProvinciaDAL = new ProvinciaDAL();
                return objProvinciaDAL.Traer(strCadena);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

    }
}
