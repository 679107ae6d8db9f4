/*
 * Handles login for two kinds of user, patients and providers, chosen on first load by whether the
 * query string carries a Prestador key. First load clears session entries and stores a Usuarios
 * object in Session["objUsuario"]. It then splits the configured connection string into a
 * Conexion, loads the service and sets the labels, each step reading what the one before stored.
 * The button sends patients through a captcha and a credential check, and providers through a
 * connection string rebuilt with their own user and password. On success the session gets the
 * patient or provider record and the browser moves on.
 */
using System;
using System.Configuration;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using Entidad;
using Negocio;

namespace PaginaWeb
{
    public partial class frmLogin : System.Web.UI.Page
    {
        /// <summary>
        /// Only the first GET sets up the session; postbacks keep the Usuarios object, whose Tipo
        /// the login button relies on.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                Entidad.Usuarios usu = new Entidad.Usuarios();

                // LimpiarSesiones leaves Session["Servicio"] null, so CargarServicio must run
                // before SeteoLabel reads it.
                LimpiarSesiones();
                if (Request.QueryString["Prestador"] != null)
                {
                    usu.Tipo = "Prestador";
                }
                else
                {
                    usu.Tipo = "Paciente";
                }
                usu.Logueado = false;
                // Logueado starts false and is set true only by a successful login.
                Session["objUsuario"] = usu;

                // Order is required: TratamientoConexion stores the Conexion that CargarServicio
                // reads, and CargarServicio stores the Servicios that SeteoLabel reads.
                TratamientoConexion();
                CargarServicio();
                SeteoLabel();
            }
        }

        protected void txtDni_TextChanged(object sender, EventArgs e)
        {

        }

        protected void txtContraseña_TextChanged(object sender, EventArgs e)
        {

        }

        protected void btnIngresar_Click(object sender, EventArgs e)
        {
            // Tipo is fixed on first load or by an earlier login, so only one branch runs for
            // Paciente or Prestador, and any other value does nothing.
            Entidad.Usuarios usu = (Usuarios)Session["objUsuario"];
            if (usu.Tipo == "Paciente")
            {
                LoguearPaciente();
            }
            if (usu.Tipo == "Prestador")
            {
                LoguearPrestador();
            }
        }

        /// <summary>
        /// Establecimiento values 1, 3 and 24 each get their own patient text, and any other value
        /// gets a generic one; the provider text does not depend on the establishment. For example,
        /// Establecimiento 24 with Tipo Paciente matches only the third block, which adds the note
        /// asking the user to check their personal data.
        /// </summary>
        private void SeteoLabel()
        {
            Entidad.Usuarios usu = (Usuarios)Session["objUsuario"];


            Entidad.Servicios servicio = (Servicios)Session["Servicio"];

            if (servicio.Establecimiento == 1)
            {
                if (usu.Tipo == "Paciente")
                {
                    lblTitulo.Text = "Acceso para pacientes con historia clínica.";
                    lblSubTitulo.Text = "Estimado usuario, es necesario que esté registrado en nuestro Instituto para que pueda consultar información en el Turnero on Line. <br /> La reserva de turnos está disponible con los profesionales de los cuales ya es paciente. <br /> Las agendas de cada profesional se habilitan la primera semana del mes en curso y le permitirán reservar un turno para el mes siguiente. <br />  Si desea solicitar un turno, ingrese con su número de DNI y repita el mismo para contraseña. <br />  Puede cambiar su clave de ingreso, accediendo a Cambiar Contraseña.  <br /> Si Ud es un paciente de primera vez, y/o ante dudas o consultas deberá comunicarse con nuestra central telefónica (0000) 5550100.<br />";
                    lblUsuario.Text = "D.N.I:";
                }
            }
            if (servicio.Establecimiento == 3)
            {
                if (usu.Tipo == "Paciente")
                {
                    lblTitulo.Text = "Acceso para pacientes con historia clínica.";
                    lblSubTitulo.Text = "Este es un servicio para pacientes registrados. <br /> Si desea solicitar un turno, ingrese con el número de DNI del PACIENTE y repita el mismo para contraseña.<br /> Puede cambiar su clave de ingreso, accediendo a Cambiar Contraseña";
                    lblUsuario.Text = "D.N.I:";
                }
            }
            if (servicio.Establecimiento == 24)
            {
                if (usu.Tipo == "Paciente")
                {
                    lblTitulo.Text = "Acceso para pacientes con historia clínicas.";
                    lblSubTitulo.Text = "Este es un servicio para pacientes registrados. <br /> Si desea solicitar un turno, ingrese con el número de DNI del PACIENTE y repita el mismo para contraseña.<br />Puede cambiar su clave de ingreso, accediendo a Cambiar Contraseña.<br /> <b>Por favor, verifique sus Datos Personales.<b/> ";
                    lblUsuario.Text = "D.N.I:";
                }
            }

            
            if (servicio.Establecimiento != 3 && servicio.Establecimiento != 1 && servicio.Establecimiento != 24)
            {

                if (usu.Tipo == "Paciente")
                {
                    lblTitulo.Text = "Acceso para pacientes con historia clínica.";
                    lblSubTitulo.Text = "Este es un servicio para pacientes registrados. <br /> Si desea solicitar un turno, ingrese con su número de DNI y repita el mismo para contraseña.<br /> Puede cambiar su clave de ingreso, accediendo a Cambiar Contraseña";
                    lblUsuario.Text = "D.N.I:";
                }
            }
            if (usu.Tipo == "Prestador")
            {
                lblTitulo.Text = "Acceso para prestadores del Centro Médico.";
                lblSubTitulo.Text = "Ingrese su Usuario y Contraseña:";
                lblUsuario.Text = "Usuario:";
            }            
        }

        private void LoguearPaciente()
        {

            String sConexion;
            Negocio.PacientesBLL oPacientes = new Negocio.PacientesBLL();


            // Both message labels are cleared first so an earlier error does not stay on screen
            // after this attempt.
            lblMensaje.Text = "";
            LbRespuesta.Text = "";
            try
            {
                // The captcha is checked before any database access; a wrong answer returns early
                // and leaves the DNI and password fields filled.
                this.CaptchaControl1.ValidateCaptcha(this.TxtCaptcha.Text);
                if (!this.CaptchaControl1.UserValidated)
                {
                    LbRespuesta.Text = "Captcha Incorrecto...";
                    TxtCaptcha.Text = "";
                    TxtCaptcha.Focus();
                    return;
                }

                sConexion = ((Conexion)Session["objConexion"]).Cadena;


                // VerificarDNI runs before the credential check; if it throws, its message reaches
                // lblMensaje through the catch below.
                oPacientes.VerificarDNI(txtDni.Text);



                // On success the DNI becomes the user's HC in the session, which CargarPacientes
                // then parses as an integer to load the patient.
                if (oPacientes.PacienteLogin(sConexion, txtDni.Text, txtContraseña.Text))
                {
                    ((Entidad.Usuarios)Session["objUsuario"]).Logueado = true;
                    ((Entidad.Usuarios)Session["objUsuario"]).HC = txtDni.Text;
                    ((Entidad.Usuarios)Session["objUsuario"]).Tipo = "Paciente";
                    Session["Hc"] = txtDni.Text;


                    CargarPacientes();
                    String sUrl = "frmPacienteReservaTurnos.aspx";
                    // In Establecimiento 7, a password equal to the DNI sends the user to change
                    // it: DNI 12345678 with password 12345678 lands on
                    // frmPacienteModificarContraseña.aspx, and any other password on
                    // frmPacienteReservaTurnos.aspx.
                    if (txtContraseña.Text == txtDni.Text && ((Entidad.Servicios)Session["Servicio"]).Establecimiento == 7) {
                        sUrl = "frmPacienteModificarContraseña.aspx"; }


                    // The same target is set twice, once as a client script and once as a server
                    // redirect; passing false keeps the request running instead of ending it here.
                    ClientScript.RegisterClientScriptBlock(this.GetType(), "someKeyRedir", "window.location.href = '" + sUrl + "';", true);
                    Response.Redirect(this.ResolveClientUrl("~/"+ sUrl), false);
                    
                }
                else
                {
                    // A failed check goes through the same catch as any other error, so the fields
                    // are cleared and this text is shown.
                    throw new Exception("Datos Incorrectos, intente iniciar sesion nuevamente.");
                }
            }
            catch (Exception ex)
            {
                LimpiarPantalla();
                lblMensaje.Text = ex.Message;
            }
        }
        /// <summary>
        /// Provider credentials are tested by putting the typed user and password into the
        /// connection string; the provider code is then looked up with the shared connection.
        /// </summary>
        private void LoguearPrestador()
        {
            String sConexion;
            int iPrestador = 0;
            Negocio.PrestadoresBLL oPrestadores = new Negocio.PrestadoresBLL();
            
            lblMensaje.Text = "";
            try
            {
                Entidad.Conexion oConx = (Conexion)Session["objConexion"];
                sConexion = oConx.Cadena;
                // Example: with Cadena "server=s;database=d;uid=u;password=p", Usuario is "uid=u",
                // and a typed user x turns it into "uid=x". This works only while user and
                // password are the third and fourth segments, as TratamientoConexion assumes.
                sConexion = sConexion.Replace(oConx.Usuario, ParClaveValor("uid", txtDni.Text));
                sConexion = sConexion.Replace(oConx.Contraseña, ParClaveValor("password", txtContraseña.Text));

                // Only whether this call completes affects the flow: an exception skips the
                // session update and is shown by the catch.
                oPrestadores.PrestadorLogin(sConexion);

                // If several providers come back, the last one's Codigo wins. An empty list leaves
                // iPrestador at 0, which the agenda page treats as no provider and skips its
                // agenda queries.
                List<Prestadores> lstPrestadores = oPrestadores.PrestadorLogin(((Entidad.Conexion)Session["objConexion"]).Cadena, txtDni.Text);
                foreach (Prestadores prestadores in lstPrestadores)
                {
                    iPrestador = prestadores.Codigo;
                }

                ((Entidad.Usuarios)Session["objUsuario"]).Logueado = true;
                ((Entidad.Usuarios)Session["objUsuario"]).Tipo = "Prestador";
                ((Entidad.Usuarios)Session["objUsuario"]).Prestador = iPrestador.ToString();

                // CargarPrestador parses the stored code back to an int and resets Logueado to
                // false if loading fails.
                CargarPrestador();               
                Response.Redirect("frmPrestadorConsultarAgenda.aspx", true);
            }
            catch (Exception ex)
            {
                LimpiarPantalla();
                lblMensaje.Text = ex.Message;
            }
        }

        /// <summary>
        /// DbConnectionStringBuilder.AppendKeyValuePair writes clave=valor and quotes the value
        /// when it holds characters such as ';' or '=', so it stays one entry; null is written as
        /// empty.
        /// </summary>
        private static string ParClaveValor(string clave, string valor)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            System.Data.Common.DbConnectionStringBuilder.AppendKeyValuePair(sb, clave, valor ?? string.Empty);
            return sb.ToString();
        }

        /// <summary>
        /// Clears both credential boxes and puts focus on the DNI box; every failed login calls it.
        /// </summary>
        private void LimpiarPantalla()
        {
            txtDni.Text = string.Empty;
            txtContraseña.Text = string.Empty;
            txtDni.Focus();
        }

        /// <summary>
        /// Splits the configured string on ';' and keeps the third and fourth segments whole, key
        /// included, so LoguearPrestador can find and replace them later. A string with fewer than
        /// four segments leaves the missing parts empty.
        /// </summary>
        private void TratamientoConexion()
        {
            Entidad.Conexion oConexion = new Entidad.Conexion();
            String strConexion = System.Configuration.ConfigurationManager.ConnectionStrings["strConexion"].ConnectionString;
            String strUsuario = "";
            String strContraseña = "";
            int i = 0;
            String[] miArreglo = strConexion.Split(';');
            foreach (string item in miArreglo)
            {
                if (i == 2)//encuentra usuario de bd
                {
                    strUsuario = item;
                }

                if (i == 3)//encuentra password de bd
                {
                    strContraseña = item;
                }
                i++;
            }
            oConexion.Cadena = strConexion;
            oConexion.Usuario = strUsuario;
            oConexion.Contraseña = strContraseña;
            Session["objConexion"] = oConexion;
        }
        /// <summary>
        /// Loads the patient by the HC parsed as an integer, so a non-numeric DNI throws here. With
        /// several rows the last one fills objPaciente, objPacienteBis and Mutual; an empty list
        /// leaves them as they were.
        /// </summary>
        private void CargarPacientes()
        {
            try
            {
                Negocio.PacientesBLL oPacientes = new Negocio.PacientesBLL();
                List<Pacientes> lstpac;
                lstpac = oPacientes.Traer(((Conexion)(Session["objConexion"])).Cadena, int.Parse(((Usuarios)Session["objUsuario"]).HC));
                foreach (Pacientes pac in lstpac)
                {
                    Session["objPaciente"] = pac;
                    Session["objPacienteBis"] = pac;
                    Session["Mutual"] = pac.CodMutual;
                }

            }
            catch (Exception)
            {
                ((Entidad.Usuarios)Session["objUsuario"]).Logueado = false;
                // Any failure marks the user as not logged in before the exception goes up to the
                // login method's catch.
                throw;
            }
        }
        /// <summary>
        /// Same pattern for providers: the last row returned becomes objPrestador, and an empty
        /// list leaves it unset.
        /// </summary>
        private void CargarPrestador()
        {
            try
            {
                Negocio.PrestadoresBLL detalle = new Negocio.PrestadoresBLL();
                List<Entidad.Prestadores> lst_prestadores;
                lst_prestadores = detalle.Traer(((Entidad.Conexion)(Session["objConexion"])).Cadena, int.Parse(((Entidad.Usuarios)Session["objUsuario"]).Prestador));
                foreach (Entidad.Prestadores prestadores in lst_prestadores)
                {
                    Session["objPrestador"] = prestadores;
                }
            }
            catch (Exception)
            {
                ((Entidad.Usuarios)Session["objUsuario"]).Logueado = false;
                throw;
            }
        }
        /// <summary>
        /// Resets per-visit state on first load of the login page; Servicio must be loaded again
        /// afterwards.
        /// </summary>
        private void LimpiarSesiones()
        {
            //No limpiar Session["objUsuario"], genera un error al querer entrar como paciente
            Session["objPaciente"] = null;
            Session["objPrestador"] = null;
            Session["Turno"] = null;
            Session["Servicio"] = null;
            Session["bandera"] = false;
        }

        /// <summary>
        /// Stores the last service returned by TraerServicioCentral; an empty list leaves
        /// Session["Servicio"] null from LimpiarSesiones.
        /// </summary>
        private void CargarServicio()
        {
            String sConexion;
            Conexion oConx = (Conexion)Session["objConexion"];
            ServiciosBLL oServicio = new ServiciosBLL();
            sConexion = oConx.Cadena;
            List<Entidad.Servicios> lServicios = oServicio.TraerServicioCentral(sConexion);
            foreach ( Entidad.Servicios servicioActual in lServicios)
            {
                Session["Servicio"] = servicioActual;
            }



        }
    }
}
