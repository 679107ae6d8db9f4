/*
 * Returns the Servicios list from ServiciosDAL.TraerServicioCentral. The DAL is created outside
 * the try, and exceptions from the call are rethrown to the caller as the same object.
 */
using System;
using System.Collections.Generic;
using Entidad;
using Persistencia;

namespace Negocio
{
    public class ServiciosBLL
    {
        public List < Servicios > TraerServicioCentral(string strCadena)
        {
            ServiciosDAL objServiciosDAL = new ServiciosDAL();
            try

            {
                return objServiciosDAL.TraerServicioCentral(strCadena);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
   
    }
}
