/*
 * Returns the Religion list from ReligionesDAL.TraerReligion. The DAL is built before the try, so
 * only the query call is inside the handler, which rethrows as the same object.
 */
using System;
using System.Collections.Generic;
using Entidad;
using Persistencia;

namespace Negocio
{
    public class ReligionesBLL
    {
        public List<Religion> TraerReligion(string strCadena)
        {
            ReligionesDAL objReligionesDAL = new ReligionesDAL();
            try

            {
                return objReligionesDAL.TraerReligion(strCadena);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
