/*
 * Loads religions through spReligionesSel and maps each row to a Religion with Codigo and Nombre.
 * The connection comes from ConexionSqlDAL and is released in finally, including when the call
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Data.OleDb;
using Entidad;

namespace Persistencia
{
    public class ReligionesDAL
    {
        public List<Religion> TraerReligion(string strCadena)
        {
            SqlCommand cmd = new SqlCommand();
            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection connLocal = objConexion.ConectarBD(strCadena);

                cmd = new SqlCommand("spReligionesSel", connLocal);
                // SqlClient sends a null Value as DEFAULT, so no specific code is passed and the
                // procedure's default for @Codigo applies.
                cmd.Parameters.Add(new SqlParameter("@Codigo", null));
                cmd.CommandType = CommandType.StoredProcedure;

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds, "Religion");

                List<Religion> Lista = (from DataRow item in ds.Tables[0].AsEnumerable()
                                  select new Religion
                                  {
                                    // Field<int> requires a non-NULL Codigo in every row, or the
                                    // mapping throws.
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
