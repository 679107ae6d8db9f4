/*
 * Calls spProvinciasSel with @Codigo left unset and maps each returned row to a Provincia holding
 * Codigo and Nombre. The connection comes from ConexionSqlDAL.ConectarBD and is closed by the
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
    public class ProvinciaDAL
    {
        public List<Provincia> Traer(string strCadena)
        {
            SqlCommand objCmd = new SqlCommand();
            try
            {

                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection objConCentro = objConexion.ConectarBD(strCadena);                

                objCmd = new SqlCommand("spProvinciasSel", objConCentro);
                // A null value leaves @Codigo unset, so the procedure's default for it applies.
                objCmd.Parameters.Add(new SqlParameter("@Codigo", null));
                objCmd.CommandType = CommandType.StoredProcedure;

                SqlDataAdapter sda = new SqlDataAdapter(objCmd);
                DataSet ldsConsulta = new DataSet();
                sda.Fill(ldsConsulta, "Provincia");

                // ToList runs inside the try block, so a NULL Codigo makes Field<int> throw and
                // goes through catch; a NULL Nombre becomes null.
                List<Provincia> listaTemp = (from DataRow item
                            in ldsConsulta.Tables[0].AsEnumerable()
                            select new Provincia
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
