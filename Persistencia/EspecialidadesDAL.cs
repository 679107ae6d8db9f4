/*
 * Reads the specialty list through a stored procedure and turns each result row into an
 * Especialidades object with its Codigo and Nombre. The per-thread connection is opened by
 * ConectarBD, the rows are filled into a DataSet and projected with LINQ, and DesconectarBD closes
 * the connection on success or failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Entidad;

namespace Persistencia
{
    public class EspecialidadesDAL
    {
        public List<Especialidades> TraerEspecialidades(string strCadena,int intCodigo)
        {
            SqlCommand cmd = new SqlCommand();
            try
            {
                ConexionSqlDAL Conexion = new ConexionSqlDAL(); // ConexionSQL DAL
                SqlConnection cn = Conexion.ConectarBD(strCadena); // Retorna la conexion

                cmd = new SqlCommand("spEspecialidadesSelWebIntegrado", cn); // Llama al procedimiento

                //CODIGO
                if (intCodigo != 0)
                {
                    // A zero code adds no @Codigo parameter at all, so the procedure runs without
                    // a code value.
                    cmd.Parameters.Add(new SqlParameter("@Codigo", intCodigo));
                }

                cmd.CommandType = CommandType.StoredProcedure; // Procedimiento Almacenado

                SqlDataAdapter Recibir = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                Recibir.Fill(ds, "Especialidades");

                // Tables[0] is the table just filled. Field<int> throws on a NULL Codigo, a NULL
                // Nombre becomes null, and no rows gives an empty list.
                var esp = ds.Tables[0].AsEnumerable().Select(
                    item => new Especialidades
                    {
                        Codigo = item.Field<int>("Codigo"),
                        Nombre = item.Field<string>("Nombre"),
                    }).ToList();

                return esp;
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
