using System;
using System.Collections.Generic;
using Persistencia;
using Entidad;

namespace Negocio
{
    public class EspecialidadesBLL
    {
        public List <Especialidades> TraerEspecialidades(string strCadena, int intDni)
        {
            try
            {
                Persistencia.EspecialidadesDAL objEspecialidadesDAL = new EspecialidadesDAL();
                return objEspecialidadesDAL.TraerEspecialidades(strCadena, intDni);

                }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
