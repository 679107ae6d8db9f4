/*
 * Runs the stored-procedure queries about prestadores: login checks, lists filtered by
 * especialidad or by code, a check against a mutual, and schedule or agenda tables shaped for
 * display. Each query method follows one pattern. It gets a SqlConnection from
 * ConexionSqlDAL.ConectarBD, runs a stored procedure, and copies the result into a typed list or a
 * DataTable. It then calls the static ConexionSqlDAL.DesconectarBD on success and in its catch
 * block. Every catch block rethrows, so database errors always reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Entidad;
using System.Globalization;

namespace Persistencia
{
    public class PrestadoresDAL
    {
        /// <summary>
        /// Obtains a connection for the given connection string and closes it at once, returning no
        /// data. The call completes only if ConectarBD and Close both succeed, so it works as a
        /// test that the string can connect. Any exception propagates to the caller.
        /// </summary>
        public void PrestadorLogin(string Cadena)
        {
            SqlConnection connection = null;
            try
            {
                ConexionSqlDAL con = new ConexionSqlDAL();
                connection = con.ConectarBD(Cadena);
                connection.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Runs spPrestadoresLogin for one user name and returns the matching prestadores as Codigo
        /// and Nombre pairs. When the procedure returns no rows, the list is empty rather than
        /// null.
        /// </summary>
        public List<Prestadores> PrestadorLogin(string strCadena, string strUsuario)
        {
            SqlCommand cmdTraer = new SqlCommand();

            try
            {
                ConexionSqlDAL con = new ConexionSqlDAL();
                SqlConnection connection = con.ConectarBD(strCadena);
                cmdTraer = new SqlCommand("spPrestadoresLogin", connection);
                // The user name travels as a parameter value and is not spliced into the command
                // text.
                cmdTraer.Parameters.Add(new SqlParameter("@Usuario", strUsuario));

                cmdTraer.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter adapter = new SqlDataAdapter(cmdTraer);
                DataSet dstTraer = new DataSet();
                adapter.Fill(dstTraer, "Prestadores");

                var lstPrestadores =
                    (from item in dstTraer.Tables[0].AsEnumerable()

                     select new Prestadores()
                     {
                         Codigo = item.Field<int>("Codigo"),
                         Nombre = item.Field<string>("Nombre"),
                     }).ToList();
                return lstPrestadores;
            }
            catch (Exception)
            {
                ConexionSqlDAL.DesconectarBD();
                throw;
            }
            finally
            {
                ConexionSqlDAL.DesconectarBD();
            }

        }

        public List<Prestadores> TraerPrestadoresByEspecialidad(string strCadena, int intCodEspecialidad, int intHC)
        {
            SqlCommand cmdTraer = new SqlCommand();

            try
            {
                ConexionSqlDAL con = new ConexionSqlDAL();
                SqlConnection connection = con.ConectarBD(strCadena);
                cmdTraer = new SqlCommand("spPrestadoresSelWeb", connection);
                cmdTraer.Parameters.Add(new SqlParameter("@Especialidad", intCodEspecialidad));
                cmdTraer.Parameters.Add(new SqlParameter("@HC", intHC));

                cmdTraer.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter adapter = new SqlDataAdapter(cmdTraer);
                DataSet dstTraer = new DataSet();
                adapter.Fill(dstTraer, "Prestadores");

                var lstPrestadores =
                    (from item in dstTraer.Tables[0].AsEnumerable()

                     select new Prestadores()
                     {
                         Codigo = item.Field<int>("Codigo"),
                         Nombre = item.Field<string>("Nombre"),
                         NotaWeb = item.Field<string>("NotaWeb").Trim()
                     }).ToList();
                return lstPrestadores;
            }
            catch (Exception)
            {
                ConexionSqlDAL.DesconectarBD();
                throw;
            }
            finally
            {
                ConexionSqlDAL.DesconectarBD();
            }

        }

        /// <summary>
        /// Fetches one prestador by code through spPrestadoresSel, adding Especialidad and
        /// LugarAtencion. The result is still a list, and it is empty when the code matches no row.
        /// </summary>
        public List<Prestadores> Traer(string strCadena, int intPrestador)
        {
            SqlCommand cmdTraer = new SqlCommand();

            try
            {
                ConexionSqlDAL con = new ConexionSqlDAL();
                SqlConnection connection = con.ConectarBD(strCadena);
                cmdTraer = new SqlCommand("spPrestadoresSel", connection);
                cmdTraer.Parameters.Add(new SqlParameter("@Codigo", intPrestador));

                cmdTraer.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter adapter = new SqlDataAdapter(cmdTraer);
                DataSet dstTraer = new DataSet();
                adapter.Fill(dstTraer, "Prestadores");

                var lstPrestadores =
                    (from item in dstTraer.Tables[0].AsEnumerable()

                     select new Prestadores()
                     {
                         Codigo = item.Field<int>("Codigo"),
                         Nombre = item.Field<string>("Nombre"),
                         Especialidad = item.Field<int>("Especialidad"),
                         LugarAtencion = item.Field<string>("LugarAtencion"),
                     }).ToList();
                return lstPrestadores;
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

        /// <summary>
        /// Executes spPrestadoresMutualesWebControl for one prestador and one mutual and turns its
        /// scalar result into a bool: true when the result is 0, false for any other value.
        /// </summary>
        public bool blnAtiendeMutual(string strCadena, int intPrestador, int intMutual)
        {
            SqlCommand cmdTraer = new SqlCommand();
            try
            {
                ConexionSqlDAL con = new ConexionSqlDAL();
                SqlConnection connection = con.ConectarBD(strCadena);

                cmdTraer = new SqlCommand("spPrestadoresMutualesWebControl", connection);
                cmdTraer.Parameters.Add(new SqlParameter("@Prestador", intPrestador));
                cmdTraer.Parameters.Add(new SqlParameter("@Mutual", intMutual));
                cmdTraer.CommandType = CommandType.StoredProcedure;

                // ExecuteScalar reads the first column of the first row. Convert.ToInt32 maps a
                // null result (no rows at all) to 0, so an empty result also returns true, while a
                // DBNull value throws InvalidCastException. Example: a result of 3 gives false and
                // a result of 0 gives true.
                int intFilas = Convert.ToInt32(cmdTraer.ExecuteScalar());
                // Command and connection are released here, before returning, because this method
                // has no finally block; on failure the catch block does the disconnect.
                cmdTraer.Dispose();

                ConexionSqlDAL.DesconectarBD();

                if (intFilas == 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                ConexionSqlDAL.DesconectarBD();
                throw;
            }

        }

        /// <summary>
        /// Builds a two-row display grid of a prestador's weekly hours from spPrestadoresTurnosSel,
        /// with seven columns from Domingo to Sabado. The first row, drtManiana, is filled from the
        /// source fields ending in M, and the second, drtTarde, from those ending in T.
        /// </summary>
        public DataTable TraeHorariosPrestador(string strCadena, int intPrestador)
        {
            SqlCommand cmdTraer = new SqlCommand();

            try
            {
                ConexionSqlDAL con = new ConexionSqlDAL();
                SqlConnection connection = con.ConectarBD(strCadena);

                cmdTraer = new SqlCommand("spPrestadoresTurnosSel", connection);
                cmdTraer.Parameters.Add(new SqlParameter("@Prestador", intPrestador));
                cmdTraer.CommandType = CommandType.StoredProcedure;
                DataTable dttTraer = new DataTable();
                // Unlike the adapter-based methods, this reads through ExecuteReader, which needs
                // the connection returned by ConectarBD to be open already; SqlDataAdapter.Fill
                // would open it itself.
                dttTraer.Load(cmdTraer.ExecuteReader());

                // All seven columns are untyped string columns, so each cell ends up holding
                // either the formatted text built below or DBNull when that day has no qualifying
                // hours.
                DataTable dtt = new DataTable();
                dtt.Columns.Add("Domingo");
                dtt.Columns.Add("Lunes");
                dtt.Columns.Add("Martes");
                dtt.Columns.Add("Miercoles");
                dtt.Columns.Add("Jueves");
                dtt.Columns.Add("Viernes");
                dtt.Columns.Add("Sabado");

                // Both rows are created once, before the loop. NewRow starts every cell as DBNull,
                // so days that are never written stay empty.
                DataRow drtManiana = dtt.NewRow();
                DataRow drtTarde = dtt.NewRow();

                foreach (DataRow drt in dttTraer.Rows)
                {
                    // A day's cell is written only when both its De and Ha values are non-empty
                    // and its Web flag parses as true. A NULL reads as an empty string through
                    // ToString, so a missing time skips the cell before bool.Parse is reached.
                    // Once both times exist, the flag text must be True or False
                    // (case-insensitive), or Parse throws FormatException.
                    if (drt["DomDeM"].ToString() != "" && drt["DomHaM"].ToString() != "" && bool.Parse(drt["DomWebM"].ToString()))
                    {
                        // DateTime.Parse reads the value's text in the current culture, and the
                        // result is written in the invariant 12-hour form. A start of 8:00 and an
                        // end of 14:30 therefore give "08:00 AM a 02:30 PM".
                        drtManiana["Domingo"] = DateTime.Parse(drt["DomDeM"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture)
                            + " a " + DateTime.Parse(drt["DomHaM"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    }

                    if (drt["LunDeM"].ToString() != "" && drt["LunHaM"].ToString() != "" && bool.Parse(drt["LunWebM"].ToString()))
                    {
                        drtManiana["Lunes"] = DateTime.Parse(drt["LunDeM"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture)
                            + " a " + DateTime.Parse(drt["LunHaM"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    }

                    if (drt["MarDeM"].ToString() != "" && drt["MarHaM"].ToString() != "" && bool.Parse(drt["MarWebM"].ToString()))
                    {
                        drtManiana["Martes"] = DateTime.Parse(drt["MarDeM"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture)
                            + " a " + DateTime.Parse(drt["MarHaM"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    }

                    if (drt["MieDeM"].ToString() != "" && drt["MieHaM"].ToString() != "" && bool.Parse(drt["MieWebM"].ToString()))
                    {
                        drtManiana["Miercoles"] = DateTime.Parse(drt["MieDeM"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture)
                            + " a " + DateTime.Parse(drt["MieHaM"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    }

                    if (drt["JueDeM"].ToString() != "" && drt["JueHaM"].ToString() != "" && bool.Parse(drt["JueWebM"].ToString()))
                    {
                        drtManiana["Jueves"] = DateTime.Parse(drt["JueDeM"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture)
                            + " a " + DateTime.Parse(drt["JueHaM"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    }

                    if (drt["VieDeM"].ToString() != "" && drt["VieHaM"].ToString() != "" && bool.Parse(drt["VieWebM"].ToString()))
                    {
                        drtManiana["Viernes"] = DateTime.Parse(drt["VieDeM"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture)
                            + " a " + DateTime.Parse(drt["VieHaM"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    }

                    if (drt["SabDeM"].ToString() != "" && drt["SabHaM"].ToString() != "" && bool.Parse(drt["SabWebM"].ToString()))
                    {
                        drtManiana["Sabado"] = DateTime.Parse(drt["SabDeM"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture)
                            + " a " + DateTime.Parse(drt["SabHaM"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    }



                    // The same rule applies to the fields ending in T, which are written into
                    // drtTarde under the same day columns.
                    if (drt["DomDeT"].ToString() != "" && drt["DomHaT"].ToString() != "" && bool.Parse(drt["DomWebT"].ToString()))
                    {
                        drtTarde["Domingo"] = DateTime.Parse(drt["DomDeT"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture)
                            + " a " + DateTime.Parse(drt["DomHaT"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    }

                    if (drt["LunDeT"].ToString() != "" && drt["LunHaT"].ToString() != "" && bool.Parse(drt["LunWebT"].ToString()))
                    {
                        drtTarde["Lunes"] = DateTime.Parse(drt["LunDeT"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture)
                            + " a " + DateTime.Parse(drt["LunHaT"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    }

                    if (drt["MarDeT"].ToString() != "" && drt["MarHaT"].ToString() != "" && bool.Parse(drt["MarWebT"].ToString()))
                    {
                        drtTarde["Martes"] = DateTime.Parse(drt["MarDeT"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture)
                            + " a " + DateTime.Parse(drt["MarHaT"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    }

                    if (drt["MieDeT"].ToString() != "" && drt["MieHaT"].ToString() != "" && bool.Parse(drt["MieWebT"].ToString()))
                    {
                        drtTarde["Miercoles"] = DateTime.Parse(drt["MieDeT"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture)
                            + " a " + DateTime.Parse(drt["MieHaT"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    }

                    if (drt["JueDeT"].ToString() != "" && drt["JueHaT"].ToString() != "" && bool.Parse(drt["JueWebT"].ToString()))
                    {
                        drtTarde["Jueves"] = DateTime.Parse(drt["JueDeT"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture)
                            + " a " + DateTime.Parse(drt["JueHaT"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    }

                    if (drt["VieDeT"].ToString() != "" && drt["VieHaT"].ToString() != "" && bool.Parse(drt["VieWebT"].ToString()))
                    {
                        drtTarde["Viernes"] = DateTime.Parse(drt["VieDeT"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture)
                            + " a " + DateTime.Parse(drt["VieHaT"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    }

                    if (drt["SabDeT"].ToString() != "" && drt["SabHaT"].ToString() != "" && bool.Parse(drt["SabWebT"].ToString()))
                    {
                        drtTarde["Sabado"] = DateTime.Parse(drt["SabDeT"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture)
                            + " a " + DateTime.Parse(drt["SabHaT"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    }


                    // drtManiana is added before drtTarde, so row 0 holds the M hours and row 1
                    // the T hours. With no source rows, dtt is returned with its columns but no
                    // rows.
                    dtt.Rows.Add(drtManiana);
                    dtt.Rows.Add(drtTarde);

                }
                return dtt;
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

        public DataTable dtTraerDiarioDeTurnos(string strCadena, int intPrestador, DateTime dtFecha)
        {
            SqlCommand cmdTraer = new SqlCommand();

            try
            {
                ConexionSqlDAL con = new ConexionSqlDAL();
                SqlConnection con2 = con.ConectarBD(strCadena);

                cmdTraer = new SqlCommand("spTurnosSel", con2);
                cmdTraer.Parameters.Add(new SqlParameter("@Prestador", intPrestador));
                cmdTraer.Parameters.Add(new SqlParameter("@Desde", dtFecha));
                cmdTraer.Parameters.Add(new SqlParameter("@Hasta", dtFecha));
                cmdTraer.Parameters.Add(new SqlParameter("@AgendaCompleta", 1));
                cmdTraer.CommandType = CommandType.StoredProcedure;

                // DataTable.Load builds the columns from the reader's schema, so their names and
                // types follow the procedure's result set exactly.
                DataTable dtt = new DataTable();
                dtt.Load(cmdTraer.ExecuteReader());

                return dtt;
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

        public DataTable dtTraerDiarioDeTurnosCetes(string strCadena, int intPrestador, DateTime dtFecha)
        {
            SqlCommand cmdTraer = new SqlCommand();

            try
            {
                ConexionSqlDAL con = new ConexionSqlDAL();
                SqlConnection con2 = con.ConectarBD(strCadena);

                cmdTraer = new SqlCommand("spTurnosSel", con2);
                // The null Values for @Codigo, @Equipo and @Mutual are not DBNull.Value, so they
                // are not sent and the procedure's defaults apply. Which of the two parameter sets
                // succeeds depends on the procedure's signature in the target database.
                cmdTraer.Parameters.Add(new SqlParameter("@Codigo", null));
                cmdTraer.Parameters.Add(new SqlParameter("@Prestador", intPrestador));
                cmdTraer.Parameters.Add(new SqlParameter("@Equipo", null));
                cmdTraer.Parameters.Add(new SqlParameter("@Fecha", dtFecha));
                cmdTraer.Parameters.Add(new SqlParameter("@Mutual", null));
                cmdTraer.Parameters.Add(new SqlParameter("@AgendaCompleta", 1));
                cmdTraer.CommandType = CommandType.StoredProcedure;

                DataTable dtt = new DataTable();
                dtt.Load(cmdTraer.ExecuteReader());

                return dtt;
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
