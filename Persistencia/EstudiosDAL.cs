/*
 * Reads studies from spEstudiosSelWeb in three shapes: a list for one intMutual, a single Estudio
 * by code, and a two-row weekly timetable. Each call opens through ConexionSqlDAL.ConectarBD,
 * loads the reader into a DataTable, converts it, and closes through the static DesconectarBD in
 * catch and finally. In the Estudio objects, a NULL Codigo becomes 0 and a NULL Nombre becomes
 * empty text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Entidad;

namespace Persistencia
{
    public class EstudiosDAL
    {
        public List<Estudio> TraerEstudios(string strCadena, int intMutual)
        {
            // Starts as an empty command so finally can dispose something even if ConectarBD
            // throws first.
            SqlCommand objCmd = new SqlCommand();
            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection objConCentro = objConexion.ConectarBD(strCadena);

                objCmd = new SqlCommand("spEstudiosSelWeb", objConCentro);
                // A null value leaves @Codigo unset, so the procedure's default applies and only
                // @Mutual is supplied.
                objCmd.Parameters.Add(new SqlParameter("@Codigo", null));
                objCmd.Parameters.Add(new SqlParameter("@Mutual", intMutual));
                objCmd.CommandType = CommandType.StoredProcedure;

                DataTable dt = new DataTable();
                // ExecuteReader needs an open connection, so this relies on ConectarBD returning
                // one that is already opened.
                dt.Load(objCmd.ExecuteReader());

                List<Estudio> lista = new List<Estudio>();
                Estudio estudio;

                foreach (DataRow dr in dt.Rows)
                {
                    // A new Estudio is built for each row so every list entry is a separate
                    // object.
                    estudio = new Estudio();
                    // The (int) unboxing needs the column to be exactly int; a bigint or smallint
                    // Codigo throws InvalidCastException even when it is not NULL.
                    if (dr["Codigo"].ToString() != "") { estudio.Codigo = (int)dr["Codigo"]; }else { estudio.Codigo = 0; }
                    if (dr["Nombre"].ToString() != "") { estudio.Nombre = dr["Nombre"].ToString(); } else { estudio.Nombre = ""; }
                    lista.Add(estudio);
                }
                return lista;
            }
            catch (Exception)
            {
                // DesconectarBD runs here and again in finally before the exception reaches the
                // caller.
                ConexionSqlDAL.DesconectarBD();
                throw;
            }
            finally
            {
                objCmd.Dispose();
                ConexionSqlDAL.DesconectarBD();
            }

        }

        public Estudio TraerEstudio(string strCadena, int intEstudio)
        {
            SqlCommand objCmd = new SqlCommand();
            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection objConCentro = objConexion.ConectarBD(strCadena);

                objCmd = new SqlCommand("spEstudiosSelWeb", objConCentro);
                objCmd.Parameters.Add(new SqlParameter("@Codigo", intEstudio));
                objCmd.Parameters.Add(new SqlParameter("@Mutual", null));
                objCmd.CommandType = CommandType.StoredProcedure;

                DataTable dt = new DataTable();
                dt.Load(objCmd.ExecuteReader());

                Estudio estudio = new Estudio();
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["Codigo"].ToString() != "") { estudio.Codigo = (int)dr["Codigo"]; } else { estudio.Codigo = 0; }
                    if (dr["Nombre"].ToString() != "") { estudio.Nombre = dr["Nombre"].ToString(); } else { estudio.Nombre = ""; }
                }
                return estudio;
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

        /// <summary>
        /// Turns the study's schedule columns into a table with one column per weekday from Domingo
        /// to Sabado. The first row is built from the columns ending in M and the second from those
        /// ending in T. Each cell reads as a start and an end joined by " a ", so DomDeM 08:00 and
        /// DomHaM 12:30 give 08:00 AM a 12:30 PM.
        /// </summary>
        public DataTable TraeHorariosEstudio(string strCadena, int intEstudio)
        {
            SqlCommand objCmd = new SqlCommand();
            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection objConCentro = objConexion.ConectarBD(strCadena);

                // Only @Codigo is passed here, so @Mutual takes the procedure's default.
                objCmd = new SqlCommand("spEstudiosSelWeb", objConCentro);
                objCmd.Parameters.Add(new SqlParameter("@Codigo", intEstudio));
                objCmd.CommandType = CommandType.StoredProcedure;

                DataTable dt = new DataTable();
                dt.Load(objCmd.ExecuteReader());
                DataTable Horarios = new DataTable();
                Horarios.Columns.Add("Domingo");
                Horarios.Columns.Add("Lunes");
                Horarios.Columns.Add("Martes");
                Horarios.Columns.Add("Miercoles");
                Horarios.Columns.Add("Jueves");
                Horarios.Columns.Add("Viernes");
                Horarios.Columns.Add("Sabado");
                // Both output rows are created before the loop; a result with no rows returns the
                // seven columns with no rows.
                DataRow HorarioMañana = Horarios.NewRow();
                DataRow HorarioTarde = Horarios.NewRow();
                foreach (DataRow dtroActual in dt.Rows)
                {
                    // A day cell is filled only when both its start and its end are non-empty;
                    // otherwise it stays NULL, so a day with only a start time shows nothing.
                    if (dtroActual["DomDeM"].ToString() != "" && dtroActual["DomHaM"].ToString() != "")
                    {
                        // DateTime.Parse reads the text form of each value, and the invariant
                        // hh:mm tt format then renders a 12-hour time, so 13:00 shows as 01:00 PM.
                        HorarioMañana["Domingo"] = DateTime.Parse(dtroActual["DomDeM"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture) + " a " + DateTime.Parse(dtroActual["DomHaM"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    if (dtroActual["LunDeM"].ToString() != "" && dtroActual["LunHaM"].ToString() != "")
                    {
                        HorarioMañana["Lunes"] = DateTime.Parse(dtroActual["LunDeM"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture) + " a " + DateTime.Parse(dtroActual["LunHaM"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    if (dtroActual["MarDeM"].ToString() != "" && dtroActual["MarHaM"].ToString() != "")
                    {
                        HorarioMañana["Martes"] = DateTime.Parse(dtroActual["MarDeM"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture) + " a " + DateTime.Parse(dtroActual["MarHaM"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    if (dtroActual["MieDeM"].ToString() != "" && dtroActual["MieHaM"].ToString() != "")
                    {
                        HorarioMañana["Miercoles"] = DateTime.Parse(dtroActual["MieDeM"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture) + " a " + DateTime.Parse(dtroActual["MieHaM"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    if (dtroActual["JueDeM"].ToString() != "" && dtroActual["JueHaM"].ToString() != "")
                    {
                        HorarioMañana["Jueves"] = DateTime.Parse(dtroActual["JueDeM"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture) + " a " + DateTime.Parse(dtroActual["JueHaM"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    if (dtroActual["VieDeM"].ToString() != "" && dtroActual["VieHaM"].ToString() != "")
                    {
                        HorarioMañana["Viernes"] = DateTime.Parse(dtroActual["VieDeM"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture) + " a " + DateTime.Parse(dtroActual["VieHaM"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    if (dtroActual["SabDeM"].ToString() != "" && dtroActual["SabHaM"].ToString() != "")
                    {
                        HorarioMañana["Sabado"] = DateTime.Parse(dtroActual["SabDeM"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture) + " a " + DateTime.Parse(dtroActual["SabHaM"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    if (dtroActual["DomDeT"].ToString() != "" && dtroActual["DomHaT"].ToString() != "")
                    {
                        HorarioTarde["Domingo"] = DateTime.Parse(dtroActual["DomDeT"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture) + " a " + DateTime.Parse(dtroActual["DomHaT"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    if (dtroActual["LunDeT"].ToString() != "" && dtroActual["LunHaT"].ToString() != "")
                    {
                        HorarioTarde["Lunes"] = DateTime.Parse(dtroActual["LunDeT"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture) + " a " + DateTime.Parse(dtroActual["LunHaT"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    if (dtroActual["MarDeT"].ToString() != "" && dtroActual["MarHaT"].ToString() != "")
                    {
                        HorarioTarde["Martes"] = DateTime.Parse(dtroActual["MarDeT"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture) + " a " + DateTime.Parse(dtroActual["MarHaT"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    if (dtroActual["MieDeT"].ToString() != "" && dtroActual["MieHaT"].ToString() != "")
                    {
                        HorarioTarde["Miercoles"] = DateTime.Parse(dtroActual["MieDeT"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture) + " a " + DateTime.Parse(dtroActual["MieHaT"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    if (dtroActual["JueDeT"].ToString() != "" && dtroActual["JueHaT"].ToString() != "")
                    {
                        HorarioTarde["Jueves"] = DateTime.Parse(dtroActual["JueDeT"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture) + " a " + DateTime.Parse(dtroActual["JueHaT"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    if (dtroActual["VieDeT"].ToString() != "" && dtroActual["VieHaT"].ToString() != "")
                    {
                        HorarioTarde["Viernes"] = DateTime.Parse(dtroActual["VieDeT"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture) + " a " + DateTime.Parse(dtroActual["VieHaT"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    if (dtroActual["SabDeT"].ToString() != "" && dtroActual["SabHaT"].ToString() != "")
                    {
                        HorarioTarde["Sabado"] = DateTime.Parse(dtroActual["SabDeT"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture) + " a " + DateTime.Parse(dtroActual["SabHaT"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    // Adding the rows after all fourteen checks keeps the M-based row first and
                    // the T-based row second.
                    Horarios.Rows.Add(HorarioMañana);
                    Horarios.Rows.Add(HorarioTarde);
                }
                return Horarios;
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
