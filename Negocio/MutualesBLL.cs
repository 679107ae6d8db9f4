/*
 * Returns the Mutuales list that MutualesDAL.Traer gives for intMutual, using a new DAL on each
 * call. No filtering or checking happens here, and exceptions are rethrown as the same object.
 */
using System;
using System.Collections.Generic;
using Entidad;
using Persistencia;

namespace Negocio
{
    public class MutualesBLL
    {
        public System.Collections.Generic.List<Mutuales> Traer(string strCadena, int intMutual)
        {
            try

            {
                Persistencia.MutualesDAL objMutualesDAL = new MutualesDAL();
                return objMutualesDAL.Traer(strCadena, intMutual);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
