/*
 * Loads, for one especialidad, each prestador's name and weekly schedule from
 * spPrestadoresSelHorarios into PrestadoresTurnos objects. Each object carries 28 nullable
 * DateTime values: a De and a Ha value for M and for T on each of seven days. They are copied one
 * to one from same-named columns. Unlike PrestadoresDAL.TraeHorariosPrestador, nothing is
 * formatted or filtered by a Web flag here; the raw values go to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Entidad;

namespace Persistencia
{
    public class PrestadoresTurnosDAL
    {


        public List<PrestadoresTurnos> Traer(string strCadena, int intCodigoEspecialidad)
        {
            SqlCommand cmdTraer = new SqlCommand();

            try
            {
                ConexionSqlDAL con = new ConexionSqlDAL();
                SqlConnection connection = con.ConectarBD(strCadena);
                cmdTraer = new SqlCommand("spPrestadoresSelHorarios", connection);
                cmdTraer.Parameters.Add(new SqlParameter("@Especialidad", intCodigoEspecialidad));

                cmdTraer.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter adapter = new SqlDataAdapter(cmdTraer);
                DataSet dstTraer = new DataSet();
                // SqlDataAdapter.Fill opens the connection itself if it is closed and restores
                // that state afterwards, so this path does not depend on ConectarBD returning an
                // open connection.
                adapter.Fill(dstTraer, "PrestadoresTurnos");

                var lstPrestadoresTurnos =
                    (from item in dstTraer.Tables[0].AsEnumerable()

                     select new PrestadoresTurnos()
                     {
                         Nombre = item.Field<string>("Nombre"),
                         DomDeM = item.Field<System.DateTime?>("DomDeM"),
                         DomHaM = item.Field<System.DateTime?>("DomHaM"),
                         DomDeT = item.Field<System.DateTime?>("DomDeT"),
                         DomHaT = item.Field<System.DateTime?>("DomHaT"),
                         LunDeM = item.Field<System.DateTime?>("LunDeM"),
                         LunHaM = item.Field<System.DateTime?>("LunHaM"),
                         LunDeT = item.Field<System.DateTime?>("LunDeT"),
                         LunHaT = item.Field<System.DateTime?>("LunHaT"),
                         MarDeM = item.Field<System.DateTime?>("MarDeM"),
                         MarHaM = item.Field<System.DateTime?>("MarHaM"),
                         MarDeT = item.Field<System.DateTime?>("MarDeT"),
                         MarHaT = item.Field<System.DateTime?>("MarHaT"),
                         MieDeM = item.Field<System.DateTime?>("MieDeM"),
                         MieHaM = item.Field<System.DateTime?>("MieHaM"),
                         MieDeT = item.Field<System.DateTime?>("MieDeT"),
                         MieHaT = item.Field<System.DateTime?>("MieHaT"),
                         JueDeM = item.Field<System.DateTime?>("JueDeM"),
                         JueHaM = item.Field<System.DateTime?>("JueHaM"),
                         JueDeT = item.Field<System.DateTime?>("JueDeT"),
                         JueHaT = item.Field<System.DateTime?>("JueHaT"),
                         VieDeM = item.Field<System.DateTime?>("VieDeM"),
                         VieHaM = item.Field<System.DateTime?>("VieHaM"),
                         VieDeT = item.Field<System.DateTime?>("VieDeT"),
                         VieHaT = item.Field<System.DateTime?>("VieHaT"),
                         SabDeM = item.Field<System.DateTime?>("SabDeM"),
                         SabHaM = item.Field<System.DateTime?>("SabHaM"),
                         SabDeT = item.Field<System.DateTime?>("SabDeT"),
                         SabHaT = item.Field<System.DateTime?>("SabHaT"),
                     }
                    ).ToList();
                return lstPrestadoresTurnos;
            }
            catch (Exception)
            {
                ConexionSqlDAL.DesconectarBD();
                throw;
            }
            finally
            {
                // DesconectarBD runs here on success, and again after the catch block's own call
                // on failure, so it must tolerate being called twice in a row.
                ConexionSqlDAL.DesconectarBD();
            }

        }


    }
}
