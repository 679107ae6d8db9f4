/*
 * Handles appointment data for a web front end: it lists a provider's agenda, picks out the free,
 * web-published slots of one day, checks a patient's history with a provider, books a slot and
 * lists a patient's appointments. Each method opens the thread-bound connection through
 * ConectarBD, runs one stored procedure and closes the connection with DesconectarBD before
 * returning, so no connection outlives a call. The four day methods differ in the parameters they
 * pass to spTurnosSel and in the column that marks a slot as taken. Results come back as
 * DataTables of display strings or as typed lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Entidad;
using System.Linq;

namespace Persistencia
{
    public class TurnosDAL
    {
        /// <summary>
        /// Trae las agendas disponibles para un prestador
        /// </summary>
        /// <param name="strCadena">Cadena de conexion de base de datos</param>
        /// <param name="intPrestador">Codigo de prestador</param>
        /// <param name="intHC">Historia clinica de paciente</param>
        /// <param name="dtmFechaSeleccionada">Fecha en la cual se va a seleccionar un turno</param>
        /// <returns></returns>
        public DataTable TraerAgenda(string strCadena, int intPrestador, int intHC, DateTime? dtmFechaSeleccionada,int Mutual)
        {
            // Built before the try so cmd is never null in the finally block, even if opening the
            // connection fails.
            SqlCommand cmd = new SqlCommand();
            try
            {
                ConexionSqlDAL Conexion = new ConexionSqlDAL();
                SqlConnection cn = Conexion.ConectarBD(strCadena);

                cmd = new SqlCommand("spTurnosSelWeb", cn);
                // A null Value, unlike DBNull, makes ADO.NET send the parameter without a value so
                // the procedure's default applies; @FechaSeleccionada below is passed the same
                // way.
                cmd.Parameters.Add(new SqlParameter("@Codigo", null));
                cmd.Parameters.Add(new SqlParameter("@Prestador", intPrestador));
                cmd.Parameters.Add(new SqlParameter("@HC", intHC));
                // When no date is chosen, @Fecha also goes out with a null value, leaving the date
                // to the procedure.
                if (dtmFechaSeleccionada != null)
                {
                    cmd.Parameters.Add(new SqlParameter("@Fecha", dtmFechaSeleccionada.Value));
                }
                else
                {
                    cmd.Parameters.Add(new SqlParameter("@Fecha", null));
                }
                cmd.Parameters.Add(new SqlParameter("@FechaSeleccionada", null));
                cmd.Parameters.Add(new SqlParameter("@Mutual", Mutual));
                cmd.CommandType = CommandType.StoredProcedure;

                SqlDataAdapter Recibir = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                Recibir.Fill(ds, "Agenda");

                // The DataSet is disconnected, so the returned table stays usable after the
                // finally block closes the connection.
                return ds.Tables["Agenda"];
            }
            catch (Exception ex)
            {
                // Closing here and again in finally does no harm: the second DesconectarBD call
                // finds the connection already set to null and returns.
                ConexionSqlDAL.DesconectarBD();
                throw ex;
            }
            finally
            {
                cmd.Dispose();
                ConexionSqlDAL.DesconectarBD();
            }
        }

        /// <summary>
        /// Trae los horarios del día para un prestador
        /// </summary>
        /// <param name="strCadena">Cadena de conexión de base de datos</param>
        /// <param name="intPrestador">Codigo del prestador</param>
        /// <param name="dtFecha">Dia de consulta</param>
        /// <param name="intHC">Codigo del paciente</param>
        /// <returns></returns>
        public DataTable TraerHorariosDiariosMBAS(string strCadena, int intPrestador, DateTime dtFecha, int intHC)
        {
            SqlCommand cmd = new SqlCommand();
            try
            {
                ConexionSqlDAL Conexion = new ConexionSqlDAL();
                SqlConnection cn = Conexion.ConectarBD(strCadena);

                cmd = new SqlCommand("spTurnosSel", cn);
                cmd.Parameters.Add(new SqlParameter("@Codigo", null));
                cmd.Parameters.Add(new SqlParameter("@Prestador", intPrestador));
                // Passing the same day as both @Desde and @Hasta limits the query to that single
                // day.
                cmd.Parameters.Add(new SqlParameter("@Desde", dtFecha));
                cmd.Parameters.Add(new SqlParameter("@Hasta", dtFecha));                
                cmd.Parameters.Add(new SqlParameter("@AgendaCompleta", 1));
                cmd.CommandType = CommandType.StoredProcedure;

                DataTable dtTemporal = new DataTable();
                // Every row of the day is loaded first and then filtered in memory into a smaller
                // table.
                dtTemporal.Load(cmd.ExecuteReader());

                DataTable dt = new DataTable();
                // Columns added without a type hold strings, so the parsed Codigo and the
                // formatted date and hour below are stored as text.
                dt.Columns.Add("Codigo");
                dt.Columns.Add("Fecha");
                dt.Columns.Add("Hora");
                foreach (DataRow dr in dtTemporal.Rows)
                {
                    // A slot is kept only when PublicarWeb reads as True and Reservado, Cancelado
                    // and Paciente are all NULL, because DBNull turns into an empty string. For
                    // example, a row with True, NULL, NULL, NULL becomes one output row, while a
                    // row whose Paciente holds any value is skipped. bool.Parse accepts only the
                    // text True or False, in any case. A NULL PublicarWeb gives an empty string,
                    // which throws FormatException and ends the whole call through the catch.
                    if (bool.Parse(dr["PublicarWeb"].ToString()))
                    {
                        if (dr["Reservado"].ToString() == "")
                        {
                            if (dr["Cancelado"].ToString() == "")
                            {
                                if (dr["Paciente"].ToString() == "")
                                {
                                    DataRow drNew = dt.NewRow();

                                    // Each field is copied only when present, so a NULL source
                                    // leaves the new cell NULL instead of failing a parse.
                                    if (dr["Codigo"].ToString() != "") drNew["Codigo"] = int.Parse(dr["Codigo"].ToString());
                                    // Fecha becomes the current culture's short date and Hora a
                                    // twelve-hour time in invariant culture; for example, a Hora
                                    // of 14:30 becomes 02:30 PM.
                                    if (dr["Fecha"].ToString() != "") drNew["Fecha"] = DateTime.Parse(dr["Fecha"].ToString()).ToShortDateString();
                                    if (dr["Hora"].ToString() != "") drNew["Hora"] = (DateTime.Parse(dr["Hora"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture));

                                    dt.Rows.Add(drNew);
                                }
                            }
                        }
                    }
                }
                // A day with no free published slots returns the three-column table with no rows.
                return dt;
            }
            catch (Exception ex)
            {
                ConexionSqlDAL.DesconectarBD();
                throw ex;
            }
            finally
            {
                cmd.Dispose();
                ConexionSqlDAL.DesconectarBD();
            }
        }
        /// <summary>
        /// Trae los horarios del día para un prestador
        /// </summary>
        /// <param name="strCadena">Cadena de conexión de base de datos</param>
        /// <param name="intPrestador">Codigo del prestador</param>
        /// <param name="dtFecha">Dia de consulta</param>
        /// <param name="intHC">Codigo del paciente</param>
        /// <returns></returns>
        public DataTable TraerHorariosDiariosMerlo(string strCadena, int intPrestador, DateTime dtFecha, int intHC)
        {
            SqlCommand cmd = new SqlCommand();
            try
            {
                ConexionSqlDAL Conexion = new ConexionSqlDAL();
                SqlConnection cn = Conexion.ConectarBD(strCadena);

                cmd = new SqlCommand("spTurnosSel", cn);
                cmd.Parameters.Add(new SqlParameter("@Codigo", null));
                cmd.Parameters.Add(new SqlParameter("@Prestador", intPrestador));
                // Instead of a @Desde/@Hasta range, this variant passes a single @Fecha together
                // with null @Equipo and @Mutual values.
                cmd.Parameters.Add(new SqlParameter("@Equipo", null));
                cmd.Parameters.Add(new SqlParameter("@Fecha", dtFecha));                
                cmd.Parameters.Add(new SqlParameter("@Mutual", null));
                cmd.Parameters.Add(new SqlParameter("@AgendaCompleta", 1));
                cmd.CommandType = CommandType.StoredProcedure;

                DataTable dtTemporal = new DataTable();
                dtTemporal.Load(cmd.ExecuteReader());

                DataTable dt = new DataTable();
                dt.Columns.Add("Codigo");
                dt.Columns.Add("Fecha");
                dt.Columns.Add("Hora");
                foreach (DataRow dr in dtTemporal.Rows)
                {
                    if (bool.Parse(dr["PublicarWeb"].ToString()))
                    {
                        if (dr["Reservado"].ToString() == "")
                        {
                            if (dr["Cancelado"].ToString() == "")
                            {
                                // Here a slot counts as taken when the HC column holds a value;
                                // the other checks match the method above.
                                if (dr["HC"].ToString() == "")
                                {
                                    DataRow drNew = dt.NewRow();

                                    if (dr["Codigo"].ToString() != "") drNew["Codigo"] = int.Parse(dr["Codigo"].ToString());
                                    if (dr["Fecha"].ToString() != "") drNew["Fecha"] = DateTime.Parse(dr["Fecha"].ToString()).ToShortDateString();
                                    if (dr["Hora"].ToString() != "") drNew["Hora"] = (DateTime.Parse(dr["Hora"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture));

                                    dt.Rows.Add(drNew);
                                }
                            }
                        }
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                ConexionSqlDAL.DesconectarBD();
                throw ex;
            }
            finally
            {
                cmd.Dispose();
                ConexionSqlDAL.DesconectarBD();
            }
        }
        /// <summary>
        /// Trae los horarios del día para un prestador
        /// </summary>
        /// <param name="strCadena">Cadena de conexión de base de datos</param>
        /// <param name="intPrestador">Codigo del prestador</param>
        /// <param name="dtFecha">Dia de consulta</param>
        /// <param name="intHC">Codigo del paciente</param>
        /// <returns></returns>
        public DataTable TraerHorariosDiarios(string strCadena, int intPrestador, DateTime dtFecha, int intHC)
        {
            SqlCommand cmd = new SqlCommand();
            try
            {
                ConexionSqlDAL Conexion = new ConexionSqlDAL();
                SqlConnection cn = Conexion.ConectarBD(strCadena);

                cmd = new SqlCommand("spTurnosSel", cn);
                cmd.Parameters.Add(new SqlParameter("@Codigo", null));
                cmd.Parameters.Add(new SqlParameter("@Prestador", intPrestador));
                cmd.Parameters.Add(new SqlParameter("@Desde", dtFecha));
                cmd.Parameters.Add(new SqlParameter("@Hasta", dtFecha));                
                cmd.Parameters.Add(new SqlParameter("@AgendaCompleta", 1));
                cmd.CommandType = CommandType.StoredProcedure;

                DataTable dtTemporal = new DataTable();
                dtTemporal.Load(cmd.ExecuteReader());

                DataTable dt = new DataTable();
                dt.Columns.Add("Codigo");
                dt.Columns.Add("Fecha");
                dt.Columns.Add("Hora");
                foreach (DataRow dr in dtTemporal.Rows)
                {
                    if (bool.Parse(dr["PublicarWeb"].ToString()))
                    {
                        if (dr["Reservado"].ToString() == "")
                        {
                            if (dr["Cancelado"].ToString() == "")
                            {
                                // This variant treats PacienteCod as the column that marks a
                                // booked slot; the rest of the filter and formatting matches the
                                // other day methods.
                                if (dr["PacienteCod"].ToString() == "")
                                {
                                    DataRow drNew = dt.NewRow();

                                    if (dr["Codigo"].ToString() != "") drNew["Codigo"] = int.Parse(dr["Codigo"].ToString());
                                    if (dr["Fecha"].ToString() != "") drNew["Fecha"] = DateTime.Parse(dr["Fecha"].ToString()).ToShortDateString();
                                    if (dr["Hora"].ToString() != "") drNew["Hora"] = (DateTime.Parse(dr["Hora"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture));

                                    dt.Rows.Add(drNew);
                                }
                            }
                        }
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                ConexionSqlDAL.DesconectarBD();
                throw ex;
            }
            finally
            {
                cmd.Dispose();
                ConexionSqlDAL.DesconectarBD();
            }
        }
        /// <summary>
        /// Trae los horarios del día para un prestador
        /// </summary>
        /// <param name="strCadena">Cadena de conexión de base de datos</param>
        /// <param name="intPrestador">Codigo del prestador</param>
        /// <param name="dtFecha">Dia de consulta</param>
        /// <param name="intHC">Codigo del paciente</param>
        /// <returns></returns>
        public DataTable TraerHorariosDiariosMBas(string strCadena, int intPrestador, DateTime dtFecha, int intHC)
        {
            SqlCommand cmd = new SqlCommand();
            try
            {
                ConexionSqlDAL Conexion = new ConexionSqlDAL();
                SqlConnection cn = Conexion.ConectarBD(strCadena);

                cmd = new SqlCommand("spTurnosSel", cn);
                cmd.Parameters.Add(new SqlParameter("@Codigo", null));
                cmd.Parameters.Add(new SqlParameter("@Prestador", intPrestador));
                // Uses the same parameter set as TraerHorariosDiariosMerlo and, below, the same HC
                // check.
                cmd.Parameters.Add(new SqlParameter("@Equipo", null));
                cmd.Parameters.Add(new SqlParameter("@Fecha", dtFecha));                
                cmd.Parameters.Add(new SqlParameter("@Mutual", null));
                cmd.Parameters.Add(new SqlParameter("@AgendaCompleta", 1));
                cmd.CommandType = CommandType.StoredProcedure;

                DataTable dtTemporal = new DataTable();
                dtTemporal.Load(cmd.ExecuteReader());

                DataTable dt = new DataTable();
                dt.Columns.Add("Codigo");
                dt.Columns.Add("Fecha");
                dt.Columns.Add("Hora");
                foreach (DataRow dr in dtTemporal.Rows)
                {
                    if (bool.Parse(dr["PublicarWeb"].ToString()))
                    {
                        if (dr["Reservado"].ToString() == "")
                        {
                            if (dr["Cancelado"].ToString() == "")
                            {
                                if (dr["HC"].ToString() == "")
                                {
                                    DataRow drNew = dt.NewRow();

                                    if (dr["Codigo"].ToString() != "") drNew["Codigo"] = int.Parse(dr["Codigo"].ToString());
                                    if (dr["Fecha"].ToString() != "") drNew["Fecha"] = DateTime.Parse(dr["Fecha"].ToString()).ToShortDateString();
                                    if (dr["Hora"].ToString() != "") drNew["Hora"] = (DateTime.Parse(dr["Hora"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture));

                                    dt.Rows.Add(drNew);
                                }
                            }
                        }
                    }
                }
                return dt;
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
        /// <summary>
        /// Verifica si el paciente es por primera vez
        /// </summary>
        /// <param name="strCadena">Cadena de conexion de la BD</param>
        /// <param name="intPrestador">Codigo del prestador</param>
        /// <param name="intHC">Codigo del paciente</param>
        /// <returns></returns>
        public bool blnControlaPrimeraVez(string strCadena, int intPrestador, int intHC)
        {
            SqlCommand cmd = new SqlCommand();
            try
            {
                ConexionSqlDAL Conexion = new ConexionSqlDAL();
                SqlConnection cn = Conexion.ConectarBD(strCadena);

                cmd = new SqlCommand("spVerificarPrimeraVezWeb", cn);
                cmd.Parameters.Add(new SqlParameter("@intPrestador", intPrestador));
                cmd.Parameters.Add(new SqlParameter("@HC", intHC));
                cmd.CommandType = CommandType.StoredProcedure;

                // Convert.ToInt32 turns a null scalar, which means no row came back, into 0, so an
                // empty result also returns true. A DBNull scalar throws InvalidCastException
                // instead.
                int retorna = Convert.ToInt32(cmd.ExecuteScalar());
                // This method has no finally block, so the connection is closed here on success
                // and in the catch on failure.
                ConexionSqlDAL.DesconectarBD();
                // True only when the first value is 0; any other number, for example 2, gives
                // false.
                if (retorna == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ConexionSqlDAL.DesconectarBD();
                throw ex;
            }
        }
        /// <summary>
        /// Solicita un turno web al paciente de acuerdo al turno libre seleccionado
        /// </summary>
        /// <param name="strCadena">Cadena de conexion</param>
        /// <param name="intPaciente">Codigo del paciente</param>
        /// <param name="intMutualSeleccionada">Codigo de mutual seleccionada para solicitar turno</param>
        /// <returns></returns>
        public string AgregarTurno(string strCadena, int intCodigo, int intPaciente, int intMutualSeleccionada, int? intEstudioSeleccionado)
        {
            SqlCommand cmd = new SqlCommand();
            try
            {
                ConexionSqlDAL Conexion = new ConexionSqlDAL();
                SqlConnection cn = Conexion.ConectarBD(strCadena);

                cmd = new SqlCommand("spTurnosUpdWeb", cn);
                cmd.Parameters.Add(new SqlParameter("@Codigo", intCodigo));
                cmd.Parameters.Add(new SqlParameter("@HC", intPaciente));
                cmd.Parameters.Add(new SqlParameter("@MutualSeleccionada", intMutualSeleccionada));
                // A missing study is sent as DBNull, an explicit SQL NULL, unlike the null-valued
                // parameters elsewhere that are sent without a value.
                cmd.Parameters.Add(new SqlParameter("@Estudio", intEstudioSeleccionado != null ? intEstudioSeleccionado : (object)DBNull.Value));
                // Both stamps come from the web server's local clock: @EmitioFecha is today at
                // midnight and @EmitioHora is the full current date and time, such as 14:05:30 on
                // that day.
                cmd.Parameters.Add(new SqlParameter("@EmitioFecha", DateTime.Now.Date));
                cmd.Parameters.Add(new SqlParameter("@EmitioHora", DateTime.Now));
                cmd.CommandType = CommandType.StoredProcedure;

                // The affected-row count is ignored, so success means only that the procedure
                // raised no error.
                cmd.ExecuteNonQuery();
                // An empty string means success. Callers must check the returned text, because
                // failures are not thrown.
                return "";
            }
            catch (Exception ex)
            {
                ConexionSqlDAL.DesconectarBD();
                // Any error, whether in opening the connection or in running the update, comes
                // back as its message instead of an exception.
                return ex.Message;
            }
            finally
            {
                cmd.Dispose();
                ConexionSqlDAL.DesconectarBD();
            }
        }
        /// <summary>
        /// Trae los turnos solicitados por el paciente
        /// </summary>
        /// <param name="strCadena">Cadena de conexion de Base de datos</param>
        /// <param name="intHC">Codigo del paciente</param>
        /// <returns></returns>
        public DataTable TraerTurnosPaciente(string strCadena, int intHC)
        {
            SqlCommand cmd = new SqlCommand();
            try
            {
                ConexionSqlDAL Conexion = new ConexionSqlDAL();
                SqlConnection cn = Conexion.ConectarBD(strCadena);

                cmd = new SqlCommand("spTurnosPacienteWeb", cn);
                cmd.Parameters.Add(new SqlParameter("@HC", intHC));
                cmd.CommandType = CommandType.StoredProcedure;

                DataTable dtTemporal = new DataTable();
                // Every appointment the procedure returns is copied; this method only formats the
                // rows and filters none of them.
                dtTemporal.Load(cmd.ExecuteReader());

                DataTable dt = new DataTable();
                dt.Columns.Add("Codigo");
                dt.Columns.Add("Fecha");
                dt.Columns.Add("Hora");
                dt.Columns.Add("Prestador");
                dt.Columns.Add("Especialidad");
                dt.Columns.Add("Mutual");
                foreach (DataRow dr in dtTemporal.Rows)
                {
                    DataRow drNew = dt.NewRow();
                    // Codigo, Prestador, Especialidad and Mutual are copied as they are, but the
                    // untyped columns store them as text; NULL fields leave the cell NULL.
                    if (dr["Codigo"].ToString() != "") drNew["Codigo"] = dr["Codigo"];
                    if (dr["Fecha"].ToString() != "") drNew["Fecha"] = DateTime.Parse(dr["Fecha"].ToString()).ToShortDateString();
                    // Hora uses the same invariant twelve-hour format as the day methods; for
                    // example, 09:00 becomes 09:00 AM.
                    if (dr["Hora"].ToString() != "") drNew["Hora"] = (DateTime.Parse(dr["Hora"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture));
                    if (dr["Prestador"].ToString() != "") drNew["Prestador"] = dr["Prestador"];
                    if (dr["Especialidad"].ToString() != "") drNew["Especialidad"] = dr["Especialidad"];
                    if (dr["Mutual"].ToString() != "") drNew["Mutual"] = dr["Mutual"];
                    dt.Rows.Add(drNew);
                }
                return dt;
            }
            catch (Exception ex)
            {
                ConexionSqlDAL.DesconectarBD();
                throw ex;
            }
            finally
            {
                cmd.Dispose();
                ConexionSqlDAL.DesconectarBD();
            }
        }
        public List<Turnos> TraerTurnosCompletoPaciente(string strCadena, int intCodigo)
        {
            SqlCommand cmd = new SqlCommand();
            try
            {
                ConexionSqlDAL Conexion = new ConexionSqlDAL();
                SqlConnection cn = Conexion.ConectarBD(strCadena);

                cmd = new SqlCommand("spTurnosSelWeb", cn);
                cmd.Parameters.Add(new SqlParameter("@Codigo", intCodigo));
                cmd.CommandType = CommandType.StoredProcedure;

                // Fill uses the connection that is already open and leaves it open; the finally
                // block closes it.
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds, "turnos");

                // Field<DateTime> and Field<int> throw InvalidCastException when Fecha, Hora, HC,
                // Prestador, Mutual or Codigo is NULL. A NULL estudioNombre or estudioPreparacion
                // reaches the Estudio constructor as null, so every Turnos gets an Estudio object.
                // An empty result gives an empty list.
                var turnoT = ds.Tables[0].AsEnumerable().Select(
                    item => new Turnos
                    {
                        Fecha = item.Field<DateTime>("Fecha"),
                        Hora = item.Field<DateTime>("Hora"),
                        HC = item.Field<int>("HC"),
                        Prestador = item.Field<int>("Prestador"),
                        Mutual = item.Field<int>("Mutual"),
                        Codigo = item.Field<int>("Codigo"),
                        Estudio = new Estudio(
                                item.Field<string>("estudioNombre"),
                                item.Field<string>("estudioPreparacion")
                            )
                    }).ToList();

                return turnoT;

            }
            catch (Exception ex)
            {
                ConexionSqlDAL.DesconectarBD();
                throw ex;
            }
            finally
            {
                cmd.Dispose();
                ConexionSqlDAL.DesconectarBD();
            }
        }
    }
}
