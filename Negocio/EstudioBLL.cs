/*
 * Wraps three EstudiosDAL lookups: the Estudio list for a mutual, one Estudio by its code, and the
 * TraeHorariosEstudio table. Each call builds its own EstudiosDAL and rethrows with a bare throw;,
 * which keeps the original stack trace.
 */
using System;
using System.Collections.Generic;
using Entidad;
using Persistencia;
using System.Data;


namespace Negocio
{
    public class EstudioBLL
    {
        public List <Estudio> TraerEstudios(string strCadena, int intMutual)
        {
            try
            {
                EstudiosDAL obj = new EstudiosDAL();
                return obj.TraerEstudios(strCadena, intMutual);
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Returns one Estudio rather than a list, exactly as EstudiosDAL.TraerEstudio gives it.
        /// There is no null check in this layer.
        /// </summary>
        public Estudio TraerEstudio(string strCadena, int intEstudio)
        {
            try
            {
                EstudiosDAL obj = new EstudiosDAL();
                return obj.TraerEstudio(strCadena, intEstudio);
            }
            catch (Exception)
            {

                throw;
            }
        }
            /// <summary>
            /// The DataTable goes back untouched, so its columns are whatever
            /// EstudiosDAL.TraeHorariosEstudio selects.
            /// </summary>
            public DataTable TraeHorariosEstudio(string strCadena, int intEstudio)
        {
            try
            {
                EstudiosDAL objPersistencia = new EstudiosDAL();
                return objPersistencia.TraeHorariosEstudio(strCadena, intEstudio);
            }
            catch (Exception)
            {

                throw;
            }
        }
  
    }
}
