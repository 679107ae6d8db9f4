/*
 * Calls spServiciosSelWeb with @Codigo left unset and maps each returned row to a Servicios
 * holding name, email, phone, postal code and establishment number. The connection comes from
 * ConexionSqlDAL.ConectarBD and is closed by the static DesconectarBD in catch and finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Entidad;

namespace Persistencia
{
    public class ServiciosDAL
    {
        public List<Servicios> TraerServicioCentral(string strCadena)
        {
            SqlCommand objCmd = new SqlCommand();
            try
            {
                
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection objConCentro = objConexion.ConectarBD(strCadena);

                objCmd = new SqlCommand("spServiciosSelWeb", objConCentro);
                objCmd.Parameters.Add(new SqlParameter("@Codigo", null));
                objCmd.CommandType = CommandType.StoredProcedure;

                SqlDataAdapter sda = new SqlDataAdapter(objCmd);
                DataSet ldsConsulta = new DataSet();
                sda.Fill(ldsConsulta, "Servicios");

                List<Servicios> listaTemp = (from DataRow item
                            in ldsConsulta.Tables[0].AsEnumerable()
                            select new Servicios
                            {
                                // The source column Telefonos feeds the Telefono property; string
                                // fields become null on NULL, but a NULL establecimiento makes
                                // Field<int> throw.
                                Nombre = item.Field<string>("Nombre"),
                                Email = item.Field<string>("Email"),
                                Telefono = item.Field<string>("Telefonos"),
                                CodigoPostal = item.Field<string>("CodigoPostal"),
                                Establecimiento = item.Field<int>("establecimiento")

                            }).ToList();

                return listaTemp;

            }
            catch (Exception ex)
            {
                ConexionSqlDAL.DesconectarBD();
                // The caught exception is thrown again after DesconectarBD, and finally still
                // disposes the command.
                throw ex;
            }
            finally
            {
                objCmd.Dispose();
                ConexionSqlDAL.DesconectarBD();
            }

        }
    }
}
