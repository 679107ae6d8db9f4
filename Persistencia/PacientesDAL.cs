/*
 * Handles patient data: the login check, reading and updating the profile, changing the password,
 * and listing, history and cancellation of appointments. Each method runs one stored procedure,
 * keyed by HC or by appointment code. Every method opens its own connection through
 * ConexionSqlDAL.ConectarBD and calls the static DesconectarBD in finally, so no state carries
 * between calls. Read methods either map rows into Pacientes objects or reshape a reader into a
 * new DataTable of display strings. The readers and blnModificarPassword rethrow failures, while
 * CancelarTurnoPaciente and ModificarPaciente turn any exception into false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Entidad;


namespace Persistencia
{
    public class PacientesDAL
    {
        /// <summary>
        /// Returns true when any row returned for the HC has a Password equal to strContraseña,
        /// using ordinal, case-sensitive string comparison. No rows, or only non-matching ones,
        /// give false. The HC is passed as text here, unlike the int used by the other methods.
        /// </summary>
        public bool PacienteLogin(string strCadena, string strHC, string strContraseña)
        {
            SqlCommand cmd = new SqlCommand();
            Boolean bool_login = false;
            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection connLocal = objConexion.ConectarBD(strCadena);

                cmd = new SqlCommand("spPacientesLogin", connLocal);
                cmd.Parameters.Add(new SqlParameter("@HC", strHC));
                cmd.CommandType = CommandType.StoredProcedure;

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                // Fill opens the connection itself if it is closed, so this path does not depend
                // on ConectarBD having opened it.
                da.Fill(ds, "Paciente");

                List<Pacientes> Lista = (from DataRow item in ds.Tables[0].AsEnumerable()
                   			  		    	  select new Pacientes
                                      {
                                        Contraseña = item.Field<string>("Password")
                                      }).ToList();

                // The loop does not stop at the first match, and a single matching row is enough
                // to return true.
                foreach (var Paciente in Lista)
                { 
                    if (Paciente.Contraseña == strContraseña)
                    {
                        bool_login = true;
                    }
                }

                // Returned from inside try, so finally still runs and releases the connection
                // before the caller gets the result.
                return bool_login;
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
        /// Returns every row spPacientesSelWeb gives for the HC, mapped into Pacientes objects.
        /// When the procedure returns no rows, the list is empty.
        /// </summary>
        public List<Pacientes> Traer(string strCadena, int intHC)
        {
            SqlCommand cmd = new SqlCommand();
            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection connLocal = objConexion.ConectarBD(strCadena);

                cmd = new SqlCommand("spPacientesSelWeb", connLocal);
                cmd.Parameters.Add(new SqlParameter("@HC", intHC));
                cmd.CommandType = CommandType.StoredProcedure;

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds, "Pacientes");

                // OtorgaTurnoWeb is read as object and compared as trimmed upper-case text, so
                // both a bit column and a numeric column work. True gives "True", which becomes
                // "TRUE", and 1 gives "1"; both map to true. False, 0 or any other text maps to
                // false.
                List<Pacientes> Lista = (from DataRow item in ds.Tables[0].AsEnumerable()
                   			  		    	   select new Pacientes
                                           {
                                             // Columns read as int must be non-NULL, or Field<int>
                                             // throws. Columns read as int? accept NULL and pass
                                             // it on as null, and text columns come back as null
                                             // when the cell is NULL.
                                             Codigo = item.Field<int>("Codigo"), 
                                             Nombre = item.Field<string>("Nombre"),
                                             Apellido = item.Field<string>("Apellido"),
                                             CodMutual = item.Field<int>("MutualCodigo"),
                                             NroDocumento = item.Field<int>("DocumentoNro"),
                                             Calle = item.Field<string>("DomCalle"),
                                             Numero = item.Field<string>("DomNro"),
                                             Piso = item.Field<string>("DomPiso"),
                                             Dpto = item.Field<string>("DomDpto"),
                                             CP = item.Field<string>("DomCP"),
                                             Teléfono = item.Field<string>("telefono"),
                                             Celular = item.Field<string>("Telefono2"),
                                             Provincia = item.Field<int?>("provincia"),
                                             Localidad = item.Field<int?>("localidad"),
                                             Barrio = item.Field<int?>("Barrio"),
                                             EstadoCivil = item.Field<int?>("EstadoCivil"),
                                             Hc = item.Field<int>("HC"),
                                             Ocupacion = item.Field<int?>("Ocupacion"),
                                             Sexo = item.Field<string>("Sexo"),
                                             MutualNombre = item.Field<string>("Mutual"),
                                             Email = item.Field<string>("Email"),
                                             Religión = item.Field<int?>("Religion"),
                                             MutualAfiliado = item.Field<string>("MutualAfiliado"),
                                             MutualTipo = item.Field<string>("MutualTipo"),
                                             OtorgaTurnoWeb = (item.Field<object>("OtorgaTurnoWeb").ToString().Trim().ToUpper().Equals("TRUE")) ? true:
                                                              (item.Field<object>("OtorgaTurnoWeb").ToString().Trim().ToUpper().Equals("1")) ? true : false

                                           }).ToList();

                return Lista;
            }
            catch (Exception ex)
            {
                ConexionSqlDAL.DesconectarBD();
                throw ex;
            }
            finally
            {
                ConexionSqlDAL.DesconectarBD();
            }
        }

        /// <summary>
        /// Returns the patient's current appointments as a six-column DataTable of display strings,
        /// with one row per reader row.
        /// </summary>
        public DataTable TraerTurnosPaciente(string strCadena, int intHC)
        {
            SqlCommand cmd = new SqlCommand();
            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection connLocal = objConexion.ConectarBD(strCadena);

                //Traigo los turnos actuales
                cmd = new SqlCommand("spTurnosPacienteWeb", connLocal);
                cmd.Parameters.Add(new SqlParameter("@HC", intHC));
                cmd.CommandType = CommandType.StoredProcedure;

                DataTable dtPacientesTurnos = new System.Data.DataTable();

                // ExecuteReader does not open the connection, so this relies on ConectarBD
                // returning an open one.
                dtPacientesTurnos.Load(cmd.ExecuteReader());

                // Columns are added without a type, so each one is string-typed and holds
                // formatted text rather than the source values.
                DataTable dtResultado = new System.Data.DataTable();
                dtResultado.Columns.Add("Codigo");
                dtResultado.Columns.Add("Fecha");
                dtResultado.Columns.Add("Hora");
                dtResultado.Columns.Add("Prestador");
                dtResultado.Columns.Add("Especialidad");
                dtResultado.Columns.Add("Mutual");

                foreach (DataRow row in dtPacientesTurnos.Rows)
                {
                    DataRow rowResultado = dtResultado.NewRow();
                    // A NULL cell turns into an empty string through ToString. The check then
                    // leaves that result column as DBNull instead of copying or parsing the value.
                    if (row["Codigo"].ToString() != "")
                        rowResultado["Codigo"] = row["Codigo"];
                    if(row["Fecha"].ToString() != "")
                        rowResultado["Fecha"] = DateTime.Parse(row["Fecha"].ToString()).ToShortDateString();
                    // Hora is parsed from its text and printed in a 12-hour invariant format, so a
                    // value whose text is 14:30:00 becomes 02:30 PM. Fecha instead uses the
                    // current culture's short date format.
                    if(row["Hora"].ToString() != "")
                        rowResultado["Hora"] = DateTime.Parse(row["Hora"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    if (row["Prestador"].ToString() != "")
                        rowResultado["Prestador"] = row["Prestador"];
                    if(row["Especialidad"].ToString() != "")
                        rowResultado["Especialidad"] = row["Especialidad"];
                    if(row["Mutual"].ToString() != "")
                        rowResultado["Mutual"] = row["Mutual"];
                    // Every reader row yields exactly one result row, even if all its cells were
                    // NULL.
                    dtResultado.Rows.Add(rowResultado);
                }

                return dtResultado;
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
        /// Works like TraerTurnosPaciente but calls spTurnosPaciente and adds Asistio and Cancelado
        /// as Si/No text.
        /// </summary>
        public DataTable TraerHistoricoTurnosPaciente(string strCadena, int intHC)
        {
            SqlCommand cmd = new SqlCommand();
            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection connLocal = objConexion.ConectarBD(strCadena);

                cmd = new SqlCommand("spTurnosPaciente", connLocal);
                cmd.Parameters.Add(new SqlParameter("@HC", intHC));
                // @Vencidos has a type but no value. SqlClient sends a parameter whose Value is
                // null as DEFAULT, so the procedure's own default for it applies.
                cmd.Parameters.Add(new SqlParameter("@Vencidos",SqlDbType.BigInt));
                cmd.CommandType = CommandType.StoredProcedure;

                DataTable dtPacientesTurnos = new System.Data.DataTable();

                dtPacientesTurnos.Load(cmd.ExecuteReader());

                DataTable dtResultado = new System.Data.DataTable();
                dtResultado.Columns.Add("Codigo");
                dtResultado.Columns.Add("Fecha");
                dtResultado.Columns.Add("Hora");
                dtResultado.Columns.Add("Prestador");
                dtResultado.Columns.Add("Especialidad");
                dtResultado.Columns.Add("Mutual");
                dtResultado.Columns.Add("Asistio");
                dtResultado.Columns.Add("Cancelado");
                
                foreach (DataRow row in dtPacientesTurnos.Rows)
                {
                    DataRow rowResultado = dtResultado.NewRow();
                    if (row["Codigo"].ToString() != "")
                        rowResultado["Codigo"] = row["Codigo"];
                    if(row["Fecha"].ToString() != "")
                        rowResultado["Fecha"] = DateTime.Parse(row["Fecha"].ToString()).ToShortDateString();
                    if(row["Hora"].ToString() != "")
                        rowResultado["Hora"] = DateTime.Parse(row["Hora"].ToString()).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    if (row["Prestador"].ToString() != "")
                        rowResultado["Prestador"] = row["Prestador"];
                    if(row["Especialidad"].ToString() != "")
                        rowResultado["Especialidad"] = row["Especialidad"];
                    if(row["Mutual"].ToString() != "")
                        rowResultado["Mutual"] = row["Mutual"];
                    // Asistio and Cancelado are cast straight to bool, so both must be non-NULL
                    // bit values in every row; otherwise the cast throws and the whole call fails.
                    if((bool)row["Asistio"])
                    {
                        rowResultado["Asistio"] = "Si";
                    }
                    else
                    {
                        rowResultado["Asistio"] = "No";
                    }
                    if((bool)row["Cancelado"])
                    {
                        rowResultado["Cancelado"] = "Si";
                    }
                    else
                    {
                        rowResultado["Cancelado"] = "No";
                    }

                    dtResultado.Rows.Add(rowResultado);
                }

                return dtResultado;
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
        /// Cancels one appointment by its code and reports success as a bool. Any exception,
        /// including a connection failure, is caught and returned as false instead of thrown.
        /// </summary>
        public bool CancelarTurnoPaciente(string strCadena, int intTurno)
        {
            SqlCommand cmd = new SqlCommand();
            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection connLocal = objConexion.ConectarBD(strCadena);

                cmd = new SqlCommand("spTurnosCancelarTurnoWeb", connLocal);
                cmd.Parameters.Add(new SqlParameter("@Codigo", intTurno));
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.ExecuteNonQuery();

                // True only means the procedure ran without error; the number of rows changed is
                // not checked.
                return true;
            }
            catch (Exception)
            {
                ConexionSqlDAL.DesconectarBD();
                return false;
            }
            finally
            {
                cmd.Dispose();
                ConexionSqlDAL.DesconectarBD();
            }
        }
        /// <summary>
        /// Stores strPass as the patient's new password through spPacientesUpdPwd. Unlike the other
        /// two updates it rethrows failures, so callers get either true or an exception.
        /// </summary>
        public bool blnModificarPassword(string strCadena, int intHC, string strPass)
        {
            SqlCommand cmd = new SqlCommand();

            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection connLocal = objConexion.ConectarBD(strCadena);

                cmd = new SqlCommand("spPacientesUpdPwd", connLocal);
                cmd.Parameters.Add(new SqlParameter("@HC", intHC));
                cmd.Parameters.Add(new SqlParameter("@Password", strPass));
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.ExecuteNonQuery();

                return true;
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
        /// Updates the address, contact and demographic fields for objPaciente.Hc; name, document
        /// and mutual fields are not sent. Any exception is caught and reported as false.
        /// </summary>
        public bool ModificarPaciente(string strCadena, Pacientes objPaciente)
        {
            SqlCommand cmd = new SqlCommand();

            try
            {
                ConexionSqlDAL objConexion = new ConexionSqlDAL();
                SqlConnection connLocal = objConexion.ConectarBD(strCadena);

                cmd = new SqlCommand("spPacientesUpdWeb", connLocal);
                cmd.Parameters.Add(new SqlParameter("@HC", objPaciente.Hc));
                
                // Empty strings become null, and SqlClient sends a parameter with a null Value as
                // DEFAULT. So blank text fields get the procedure's default instead of an empty
                // string, and a null Calle takes the same path.
                cmd.Parameters.Add(new SqlParameter("@DomCalle", (objPaciente.Calle != "") ? objPaciente.Calle : null));
                cmd.Parameters.Add(new SqlParameter("@DomNro", (objPaciente.Numero != "") ? objPaciente.Numero : null));
                cmd.Parameters.Add(new SqlParameter("@DomPiso", (objPaciente.Piso != "") ? objPaciente.Piso : null));
                cmd.Parameters.Add(new SqlParameter("@DomDpto", (objPaciente.Dpto != "") ? objPaciente.Dpto : null));
                cmd.Parameters.Add(new SqlParameter("@DomCP", (objPaciente.CP != "") ? objPaciente.CP : null));
                // Nullable ints are passed as they are, so a null Localidad, Provincia, Barrio,
                // EstadoCivil, Ocupacion or Religión is also sent as DEFAULT.
                cmd.Parameters.Add(new SqlParameter("@Localidad", objPaciente.Localidad));
                cmd.Parameters.Add(new SqlParameter("@Provincia", objPaciente.Provincia));
                cmd.Parameters.Add(new SqlParameter("@Barrio", objPaciente.Barrio));
                cmd.Parameters.Add(new SqlParameter("@Telefono", (objPaciente.Teléfono != "") ? objPaciente.Teléfono : null));
                cmd.Parameters.Add(new SqlParameter("@Celular", (objPaciente.Celular != "") ? objPaciente.Celular : null));
                cmd.Parameters.Add(new SqlParameter("@EstadoCivil", objPaciente.EstadoCivil));
                cmd.Parameters.Add(new SqlParameter("@Ocupacion", objPaciente.Ocupacion));
                cmd.Parameters.Add(new SqlParameter("@Email", (objPaciente.Email != "") ? objPaciente.Email : null));
                cmd.Parameters.Add(new SqlParameter("@Religion", objPaciente.Religión));

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.ExecuteNonQuery();

                
                // Reached only when ExecuteNonQuery did not throw; the affected row count is
                // ignored.
                return true;
            }
            catch (Exception )
            {
                ConexionSqlDAL.DesconectarBD();
                return false;
            }
            finally
            {
                cmd.Dispose();
                ConexionSqlDAL.DesconectarBD();
            }
        }
    }
}
