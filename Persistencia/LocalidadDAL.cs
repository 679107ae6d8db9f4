/*
 * Loads the localities of one province by running the spLocalidadesSel stored procedure and
 * turning each result row into a Localidad that holds only its Codigo and Nombre. The connection
 * comes from ConexionSqlDAL.ConectarBD. The static DesconectarBD is called on the way out, whether
 * the query succeeded or threw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Entidad;

namespace Persistencia
{
    public class LocalidadDAL
    {

        public List<Localidad> Traer(string strCadena, int intCodProvincia)
        {
            SqlCommand cmdTraer = new SqlCommand();

            try
            {
                ConexionSqlDAL con = new ConexionSqlDAL();
                SqlConnection connection = con.ConectarBD(strCadena);
                cmdTraer = new SqlCommand("spLocalidadesSel", connection);
                // A null Value, unlike DBNull.Value, leaves @Codigo unsent, so the procedure's own
                // default for it is used.
                cmdTraer.Parameters.Add(new SqlParameter("@Codigo", null));
                cmdTraer.Parameters.Add(new SqlParameter("@Provincia", intCodProvincia));

                cmdTraer.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter adapter = new SqlDataAdapter(cmdTraer);
                DataSet dstTraer = new DataSet();
                adapter.Fill(dstTraer, "Localidad");

                var lstLocalidad =
                    (from item in dstTraer.Tables[0].AsEnumerable()

                     select new Localidad()
                     {
                         // Field<int> throws InvalidCastException if a row's Codigo is NULL, while
                         // a NULL Nombre simply becomes null.
                         Codigo = item.Field<int>("Codigo"),
                         Nombre = item.Field<string>("Nombre"),
                     }).ToList();
                return lstLocalidad;
            }
            catch (Exception)
            {
                ConexionSqlDAL.DesconectarBD();
                throw;
            }
            finally
            {
                cmdTraer.Dispose();
                ConexionSqlDAL.DesconectarBD();
            }

        }


    }
}
