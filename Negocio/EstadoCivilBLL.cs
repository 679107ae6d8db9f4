/*
 * Returns the full EstadoCivil list from EstadoCivilDAL. Only the string argument is passed and no
 * filter is applied. Exceptions are rethrown to the caller unchanged in type.
 */
using System;
using System.Collections.Generic;
using Persistencia;
using Entidad;

namespace Negocio
{
    public class EstadoCivilBLL
    {
        public List < EstadoCivil > Traer(string strCadena)
        {
            try
            {
                EstadoCivilDAL objEstadoCivilDAL = new EstadoCivilDAL();
                return objEstadoCivilDAL.Traer(strCadena);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


    }
}
