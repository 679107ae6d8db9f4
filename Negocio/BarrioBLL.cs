/*
 * Returns the Barrio list that BarrioDAL.Traer yields for intCodLocalidad. The DAL is built before
 * the try, so only the Traer call sits inside the handler, which passes exceptions on as the same
 * object.
 */
using System;
using System.Collections.Generic;
using Entidad;
using Persistencia;

namespace Negocio
{
    public class BarrioBLL
    {
        public List <Barrio> Traer(string strCadena, int intCodLocalidad)
        {
            BarrioDAL objBarrioDAL = new BarrioDAL();
            try

            {
                return objBarrioDAL.Traer(strCadena, intCodLocalidad);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
