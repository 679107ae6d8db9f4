/*
 * Calls spBarriosSel for one locality code and maps each returned row to a Barrio holding Codigo
 * and Nombre. The connection is opened through ConexionSqlDAL.ConectarBD and closed through the
 * static DesconectarBD in both catch and finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Entidad;

namespace Persistencia
{
    public class BarrioDAL
    {
        public List<Barrio> Traer(string strCadena, int intCodLocalidad)
        {
            SqlCommand objCmd = new SqlCommand();
            try
            {

                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection objConCentro = objConexion.ConectarBD(strCadena);
              
                objCmd = new SqlCommand("spBarriosSel", objConCentro);
                // A null value leaves @Codigo unset, so the procedure's default for it applies.
                objCmd.Parameters.Add(new SqlParameter("@Codigo", null));
                objCmd.Parameters.Add(new SqlParameter("@Localidad", intCodLocalidad));
                objCmd.CommandType = CommandType.StoredProcedure;

                SqlDataAdapter sda = new SqlDataAdapter(objCmd);
                DataSet ldsConsulta = new DataSet();
                sda.Fill(ldsConsulta, "Barrio");

                // ToList runs the query inside the try block, so a NULL Codigo, which Field<int>
                // cannot hold, throws here and goes through catch; a NULL Nombre becomes null.
                List<Barrio> listaTemp = (from DataRow item
                            in ldsConsulta.Tables[0].AsEnumerable()
                            select new Barrio
                            {
                                Codigo = item.Field<int>("Codigo"),
                                Nombre = item.Field<string>("Nombre")
                            }).ToList();

                return listaTemp;

            }
            catch (Exception)
            {
                ConexionSqlDAL.DesconectarBD();
                throw;
            }
            finally
            {
                objCmd.Dispose();
                ConexionSqlDAL.DesconectarBD();
            }

        }
    }
}
