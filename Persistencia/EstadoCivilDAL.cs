/*
 * Lists the marital statuses by calling a stored procedure and mapping each row to an EstadoCivil
 * with Codigo and Nombre. It opens the per-thread connection through ConectarBD and closes it
 * again with DesconectarBD in both the catch and the finally blocks.
 */
using Entidad;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Persistencia
{
    public class EstadoCivilDAL
    {
        public List<EstadoCivil> Traer(string strCadena)
        {
            SqlCommand cmd = new SqlCommand();
            try
            {
                ConexionSqlDAL Conexion = new ConexionSqlDAL(); // ConexionSQL DAL
                SqlConnection cn = Conexion.ConectarBD(strCadena); // Retorna la conexion

                cmd = new SqlCommand("spEstadoCivilSel", cn); // Llama al procedimiento
                // The Value is null rather than DBNull, so ADO.NET sends @Codigo without a value
                // and the procedure uses its own default for it.
                cmd.Parameters.Add(new SqlParameter("@Codigo", null));
                cmd.CommandType = CommandType.StoredProcedure; // Procedimiento Almacenado

                SqlDataAdapter Recibir = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                Recibir.Fill(ds, "EstadoCivil");

                var ec = ds.Tables[0].AsEnumerable().Select(
                    item => new EstadoCivil
                    {
                        Codigo = item.Field<int>("Codigo"),
                        Nombre = item.Field<string>("Nombre"),
                    }).ToList();

                return ec;
            }
            catch (Exception)
            {
                // The finally block calls DesconectarBD again after this, which finds the
                // connection already null and does nothing.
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
