/*
 * Reads mutuales from the spMutualesSel stored procedure and maps each row to a Mutuales with
 * Codigo and Nombre. Each call gets its own connection from ConexionSqlDAL.ConectarBD and releases
 * it through the static DesconectarBD in finally.
 */
using Entidad;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Persistencia
{
    public class MutualesDAL
    {
        public List<Mutuales> Traer(string strCadena, int intMutual)
        {
            // Created before try so that finally can dispose it, even when connecting fails.
            SqlCommand cmd = new SqlCommand();
            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection connLocal = objConexion.ConectarBD(strCadena);

                cmd = new SqlCommand("spMutualesSel", connLocal);
                cmd.Parameters.Add(new SqlParameter("@ServicioLogueado", 1));
                cmd.Parameters.Add(new SqlParameter("@ServicioFacturaEn", 1));
                // Both service parameters are fixed at 1, so only the code changes from call to
                // call.
                cmd.Parameters.Add(new SqlParameter("@Codigo", intMutual));
                cmd.CommandType = CommandType.StoredProcedure;

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds, "Mutuales");

                List<Mutuales> Lista = (from DataRow item in ds.Tables[0].AsEnumerable()
                                        select new Mutuales
                                        {
                                            // Field<int> throws on a NULL Codigo, so the procedure
                                            // must return one for every row.
                                            Codigo = item.Field<int>("Codigo"),
                                            Nombre = item.Field<string>("Nombre")
                                        }).ToList();

                return Lista;
            }
            catch (Exception)
            {
                ConexionSqlDAL.DesconectarBD();
                throw;
            }
            finally
            {
                cmd.Dispose();
                ConexionSqlDAL.DesconectarBD();
            }
        }
    }
}
