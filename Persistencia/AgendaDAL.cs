/*
 * Reads and books appointment slots through stored procedures, building a fresh command on each
 * call. Every method follows the same sequence: create a ConexionSqlDAL, get a SqlConnection from
 * ConectarBD with the caller's connection string, run one procedure, then call the static
 * DesconectarBD in finally, and also in catch before the error moves on. The read methods return
 * DataTables, either the raw result from a SqlDataAdapter or a table rebuilt with string columns
 * and formatted times. The two booking methods return failure as a message instead of throwing,
 * and blnControlaPrimeraVez turns a scalar count into a yes or no.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Entidad;

namespace Persistencia
{
    public class AgendaDAL
    {
        public DataTable TraerAgenda(string strCadena, int intPrestador, int intHC, DateTime? dtmFechaSeleccionada)
        {
            // Starts as an empty command so the finally block always has something to dispose,
            // even when ConectarBD throws before the real command is assigned.
            SqlCommand objCmd = new SqlCommand();
            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection objConCentro = objConexion.ConectarBD(strCadena);

                objCmd = new SqlCommand("spTurnosSelWeb", objConCentro);
                // Passing null rather than DBNull.Value leaves @Codigo with no value, so ADO.NET
                // sends it as default and the procedure's own default for that parameter applies.
                objCmd.Parameters.Add(new SqlParameter("@Codigo", null));
                objCmd.Parameters.Add(new SqlParameter("@Prestador", intPrestador));
                objCmd.Parameters.Add(new SqlParameter("@HC", intHC));
                // @Fecha is added only when a date was given; otherwise the procedure runs without
                // it and must declare a default for it.
                if (dtmFechaSeleccionada != null)
                {
                    objCmd.Parameters.Add(new SqlParameter("@Fecha", dtmFechaSeleccionada.Value)); 
                }
                objCmd.CommandType = CommandType.StoredProcedure;
               
                SqlDataAdapter sda = new SqlDataAdapter(objCmd);
                DataSet ldsConsulta = new DataSet();
                // Fill stores the result as a table named Agenda inside the DataSet, and that same
                // table is returned with whatever columns the procedure selects.
                sda.Fill(ldsConsulta, "Agenda");

                return ldsConsulta.Tables["Agenda"];
            }
            catch (Exception)
            {
                // DesconectarBD is static and takes no connection, so closing goes through state
                // kept by ConexionSqlDAL and not through objConCentro; it runs here and again in
                // finally before the exception reaches the caller.
                ConexionSqlDAL.DesconectarBD();
                throw;
            }
            finally
            {
                objCmd.Dispose();
                ConexionSqlDAL.DesconectarBD();
            }

        }

        public DataTable TraerAgendaEquipo(string strCadena, int intMutual, int intEstudio)
        {
            SqlCommand objCmd = new SqlCommand();
            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection objConCentro = objConexion.ConectarBD(strCadena);

                objCmd = new SqlCommand("spEquiposTurnosSelWeb", objConCentro);
                objCmd.Parameters.Add(new SqlParameter("@Mutual", intMutual));
                objCmd.Parameters.Add(new SqlParameter("@Estudio", intEstudio));
                objCmd.CommandType = CommandType.StoredProcedure;

                SqlDataAdapter sda = new SqlDataAdapter(objCmd);
                DataSet ldsConsulta = new DataSet();
                sda.Fill(ldsConsulta, "EquiposEstudios");

                return ldsConsulta.Tables["EquiposEstudios"];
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
        /// Builds the list of open web slots for one provider on one day from the full agenda
        /// returned by spTurnosSel.
        /// </summary>
        public DataTable TraerHorariosDiarios(string strCadena, int intPrestador, DateTime dtFecha, int intHC)
        {
            SqlCommand objCmd = new SqlCommand();
            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection objConCentro = objConexion.ConectarBD(strCadena);

                objCmd = new SqlCommand("spTurnosSel", objConCentro);
                objCmd.Parameters.Add(new SqlParameter("@Codigo", null));
                objCmd.Parameters.Add(new SqlParameter("@Prestador", intPrestador));
                // @Desde and @Hasta both get dtFecha, which narrows the range to that single day.
                objCmd.Parameters.Add(new SqlParameter("@Desde", dtFecha));
                objCmd.Parameters.Add(new SqlParameter("@Hasta", dtFecha));
                objCmd.Parameters.Add(new SqlParameter("@AgendaCompleta", 1));
                objCmd.CommandType = CommandType.StoredProcedure;

                DataTable dt = new DataTable();
                // ExecuteReader needs an open connection, so this call depends on ConectarBD
                // returning one that is already opened.
                dt.Load(objCmd.ExecuteReader());

                // Columns added by name only are typed as string, so the parsed int and the
                // formatted dates below are stored as text.
                DataTable Horarios = new DataTable();
                Horarios.Columns.Add("Codigo");                
                Horarios.Columns.Add("Fecha");
                Horarios.Columns.Add("Hora");

                foreach (DataRow dtroActual in dt.Rows)
                {                   
                    // bool.Parse accepts True or False in any letter case; a NULL PublicarWeb
                    // turns into an empty string and throws FormatException, which ends the whole
                    // call through the catch block.
                    if (bool.Parse(dtroActual["PublicarWeb"].ToString()) == true)
                    {
                        // A slot is offered only when Reservado, Cancelado and PacienteCod are all
                        // empty, meaning NULL or empty text; a value in any one of them skips the
                        // row.
                        if (dtroActual["Reservado"].ToString() == "")
                        {
                            if (dtroActual["Cancelado"].ToString() == "")
                            {
                                if (dtroActual["PacienteCod"].ToString() == "")
                                {
                                    DataRow Horario = Horarios.NewRow();
                                    if (dtroActual["Codigo"].ToString() != "")
                                    {
                                        Horario["Codigo"] = int.Parse(dtroActual["Codigo"].ToString());
                                    }
                                    if (dtroActual["Fecha"].ToString() != "")
                                    {
                                        // ToShortDateString follows the server's current culture,
                                        // so the Fecha text changes with that setting, while Hora
                                        // below is formatted invariantly.
                                        Horario["Fecha"] = DateTime.Parse(dtroActual["Fecha"].ToString()).ToShortDateString();
                                    }
                                    if (dtroActual["Hora"].ToString() != "")
                                    {
                                        // Parses the time and writes it as a 12-hour clock, so
                                        // 14:30 becomes 02:30 PM; a Hora text that DateTime.Parse
                                        // rejects throws and aborts the call.
                                        Horario["Hora"] = DateTime.Parse(dtroActual["Hora"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                                    }
                                    Horarios.Rows.Add(Horario);
                                }
                            }
                        }                        
                    }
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
        /// <summary>
        /// Lists every slot that spEquiposTurnosSelWeb returns for intMutual, intEstudio and the
        /// date, with no filtering, and keeps only Codigo and the formatted Hora.
        /// </summary>
        public DataTable TraerHorariosDiariosEstudio(string strCadena, int intMutual, int intEstudio, DateTime dtFecha)
        {
            SqlCommand objCmd = new SqlCommand();
            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection objConCentro = objConexion.ConectarBD(strCadena);

                objCmd = new SqlCommand("spEquiposTurnosSelWeb", objConCentro);
                objCmd.Parameters.Add(new SqlParameter("@Mutual", intMutual));
                objCmd.Parameters.Add(new SqlParameter("@Estudio", intEstudio));
                objCmd.Parameters.Add(new SqlParameter("@Fecha", dtFecha));

                objCmd.CommandType = CommandType.StoredProcedure;

                DataTable dt = new DataTable();
                dt.Load(objCmd.ExecuteReader());
                DataTable Horarios = new DataTable();
                Horarios.Columns.Add("Codigo");
                Horarios.Columns.Add("Hora");

                foreach (DataRow dtroActual in dt.Rows)
                {
                    // Every result row produces an output row; an empty Codigo or Hora just leaves
                    // that cell NULL.
                    DataRow Horario = Horarios.NewRow();
                    if (dtroActual["Codigo"].ToString() != "")
                    {
                        Horario["Codigo"] = int.Parse(dtroActual["Codigo"].ToString());
                    }                    
                    if (dtroActual["Hora"].ToString() != "")
                    {
                        Horario["Hora"] = DateTime.Parse(dtroActual["Hora"].ToString()).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    Horarios.Rows.Add(Horario);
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


        /// <summary>
        /// Books slot intCodigo for intPaciente and stamps the issue date and time from the server
        /// clock. Failures are not thrown: the exception message is returned instead, so callers
        /// can only tell success apart by comparing with the fixed success text.
        /// </summary>
        public string AgregarTurno(string strCadena, int intCodigo, int intPaciente, int intMutualSeleccionada)
        {
            SqlCommand objCmd = new SqlCommand();
            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection objConCentro = objConexion.ConectarBD(strCadena);

                objCmd = new SqlCommand("spTurnosUpdWeb", objConCentro);
                objCmd.Parameters.Add(new SqlParameter("@Codigo", intCodigo));
                objCmd.Parameters.Add(new SqlParameter("@HC", intPaciente));
                objCmd.Parameters.Add(new SqlParameter("@MutualSeleccionada", intMutualSeleccionada));
                // @EmitioFecha is today at midnight, while @EmitioHora carries the full current
                // timestamp.
                objCmd.Parameters.Add(new SqlParameter("@EmitioFecha", DateTime.Now.Date));
                objCmd.Parameters.Add(new SqlParameter("@EmitioHora", DateTime.Now));
                objCmd.CommandType = CommandType.StoredProcedure;

                objCmd.ExecuteNonQuery();

                return "Turno Agregado Exitosamente";
            }
            catch (Exception ex)
            {
                ConexionSqlDAL.DesconectarBD();
                // Returning from catch still runs finally, so the command is disposed and
                // DesconectarBD is called a second time.
                return ex.Message;
            }
            finally
            {
                objCmd.Dispose();
                ConexionSqlDAL.DesconectarBD();
            }
        }

        /// <summary>
        /// Follows the same contract as AgregarTurno against the equipment procedure, with the
        /// study code added; errors come back as the exception message.
        /// </summary>
        public string AgregarTurnoEstudio(string strCadena, int intCodigo, int intPaciente, int intMutualSeleccionada, int intEstudio)
        {
            SqlCommand objCmd = new SqlCommand();
            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection objConCentro = objConexion.ConectarBD(strCadena);

                objCmd = new SqlCommand("spEquiposTurnosUpdWeb", objConCentro);
                objCmd.Parameters.Add(new SqlParameter("@Codigo", intCodigo));
                objCmd.Parameters.Add(new SqlParameter("@HC", intPaciente));
                objCmd.Parameters.Add(new SqlParameter("@MutualSeleccionada", intMutualSeleccionada));
                objCmd.Parameters.Add(new SqlParameter("@Estudio", intEstudio));
                objCmd.Parameters.Add(new SqlParameter("@EmitioFecha", DateTime.Now.Date));
                objCmd.Parameters.Add(new SqlParameter("@EmitioHora", DateTime.Now));
                objCmd.CommandType = CommandType.StoredProcedure;

                objCmd.ExecuteNonQuery();

                return "Turno Agregado Exitosamente";
            }
            catch (Exception ex)
            {
                ConexionSqlDAL.DesconectarBD();
                return ex.Message;
            }
            finally
            {
                objCmd.Dispose();
                ConexionSqlDAL.DesconectarBD();
            }
        }

        /// <summary>
        /// Returns true when spVerificarPrimeraVezWeb reports zero for this provider and record
        /// number; for example, 0 gives true and 3 gives false.
        /// </summary>
        public bool blnControlaPrimeraVez(string strCadena, int intPrestador, int intHC)
        {
            SqlCommand objCmd = new SqlCommand();
            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection objConCentro = objConexion.ConectarBD(strCadena);                
                objCmd = new SqlCommand("spVerificarPrimeraVezWeb", objConCentro);               
                objCmd.Parameters.Add(new SqlParameter("@intPrestador", intPrestador));
                objCmd.Parameters.Add(new SqlParameter("@HC", intHC));
                objCmd.CommandType = CommandType.StoredProcedure;                
                // Convert.ToInt32 turns a null scalar, which means no rows, into 0, so an empty
                // result counts as a first time; a DBNull scalar throws InvalidCastException
                // instead.
                Int32 IntFilas = Convert.ToInt32(objCmd.ExecuteScalar());

                if (IntFilas == 0) 
                    return true;
                else 
                    return false;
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
