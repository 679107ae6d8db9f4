/*
 * Reads the rows returned by the spOcupacionesSel stored procedure into a list of Ocupaciones with
 * Codigo and Nombre. It follows the same sequence as the other data-access classes here: connect,
 * fill a DataSet, project the rows, then disconnect.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Entidad;

namespace Persistencia
{
    public class OcupacionesDAL
    {

        public List<Ocupaciones> Traer(string strCadena)
        {
            SqlCommand cmdTraer = new SqlCommand();

            try
            {
                ConexionSqlDAL con = new ConexionSqlDAL();
                SqlConnection connection = con.ConectarBD(strCadena);
                cmdTraer = new SqlCommand("spOcupacionesSel", connection);
                // @Codigo gets a null Value rather than DBNull.Value, so it is not sent and the
                // procedure falls back on its own default for it.
                cmdTraer.Parameters.Add(new SqlParameter("@Codigo", null));

                cmdTraer.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter adapter = new SqlDataAdapter(cmdTraer);
                DataSet dstTraer = new DataSet();
                // Only Tables[0] is read below, so any further result sets the procedure returns
                // are filled but ignored.
                adapter.Fill(dstTraer, "Ocupaciones");

                var lstOcupaciones =
                    (from item in dstTraer.Tables[0].AsEnumerable()

                     select new Ocupaciones()
                     {
                         Codigo = item.Field<int>("Codigo"),
                         Nombre = item.Field<string>("Nombre"),
                     }).ToList();
                return lstOcupaciones;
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
