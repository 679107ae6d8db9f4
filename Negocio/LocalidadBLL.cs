/*
 * Returns the Localidad list that LocalidadDAL.Traer yields for intCodProvincia. The DAL object is
 * created before the try block, and any exception from the Traer call is rethrown to the caller as
 * the same object.
 */
using System;
using System.Collections.Generic;
using Entidad;
using Persistencia;

namespace Negocio
{
    public class LocalidadBLL
    {
        public System.Collections.Generic.List<Localidad> Traer(string strCadena, int intCodProvincia)
        {
            LocalidadDAL objLocalidadDAL = new LocalidadDAL();
            try

            {
                return objLocalidadDAL.Traer(strCadena, intCodProvincia);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
