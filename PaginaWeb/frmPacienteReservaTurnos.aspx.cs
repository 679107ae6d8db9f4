/*
 * Lets a patient reserve a turn either with a prestador, chosen through specialty and prestador
 * combos, or for an estudio, using a schedule grid, a calendar and a radio list of free times.
 * Page fields start over on each request, so choices and agenda tables are kept in Session between
 * postbacks. Choosing the turn type loads specialties or estudios. Choosing a prestador or estudio
 * loads its hours grid and its agenda of days; the calendar paints days with free slots, and a
 * chosen day lists its times. The button then books the chosen time and redirects to a receipt. A
 * nonzero Session["Prestador"] makes the calendar use the prestador agenda, and zero the estudio
 * agenda.
 */
using System;
using System.Collections.Generic;
using Negocio;
using Entidad;
using System.Data;
using System.Web.UI.WebControls;


namespace PaginaWeb
{
    public partial class frmPacienteReservaTurnos : System.Web.UI.Page
    {
        
        /// <summary>
        /// Filled by TraerDiasAgendaMedico and copied to Session["dtTurnos"], because this field is
        /// empty again on every request.
        /// </summary>
        private DataTable dtTurno; //una para todo los prestadores

        /// <summary>
        /// Set only in the request that loads the estudio agenda; on later postbacks it is null and
        /// readers fall back to Session["dtAgendaEstudio"].
        /// </summary>
        public DataTable dtAgendaEstudio;       

        /// <summary>
        /// Static, so one value is shared by every request to this page; it is set when a time is
        /// picked in lstOpHorarios.
        /// </summary>
        private static int intCodigoTurno;  
        private DateTime dtfechaSeleccionada;
        /// <summary>
        /// Like the fields above, these are reset each request; cmbEstudio_SelectedIndexChanged
        /// mirrors them into Session["Prestador"], Session["intEstudio"] and Session["strModo"] for
        /// later postbacks.
        /// </summary>
        public int intPrestador;
        public int intEstudio;
        public string strModo;

        

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; on postbacks the event handlers change the
            // controls.
            if (!IsPostBack)
            {
                //ocultamos hasta la seleccion
                OcultarElementos();
                // Index 1 must be selected before seleccionarTipoTurno, which acts on the selected
                // value, so this decides which combos load first.
                cmbTipoTurno.SelectedIndex = 1;
                seleccionarTipoTurno();
                setearLabel();
            }            
        }

        /// <summary>
        /// Rebinds the prestador combo for the chosen specialty and keeps its text for the receipt.
        /// Every path then hides the calendar area, the message and the note, so nothing from a
        /// previous prestador stays shown. Errors appear in Label5.
        /// </summary>
        protected void cmbEspecialidad_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbEspecialidad.SelectedIndex >= 0)
                {
                    string strConexion = ((Conexion)Session["objConexion"]).Cadena;
                    int intCodigoEspecialidad = int.Parse(cmbEspecialidad.SelectedValue);

                    //armamos el combo de prestadores
                    CargarComboPrestador(strConexion, intCodigoEspecialidad);

                    //Nombre especialidad para el comprobante
                    Session["EspecialidadNombre"] = cmbEspecialidad.SelectedItem.Text;
                }
                else
                {
                    // After Clear the placeholder is missing, so LimpiarComboPrestadores inserts
                    // it and the combo holds only that item.
                    cmbPrestadores.Items.Clear();
                    LimpiarComboPrestadores();
                }
                OcultarElementos();
                MostrarMensaje(false);
                lbSubtitulo.Visible = false;
            }
            catch (Exception ex)
            {
                Label5.Text = ex.Message;
            }
        }


        protected void cmbPrestadores_SelectedIndexChanged(object sender, EventArgs e)
        {
            CargarPrestador();
        }

        protected void cmbTipoTurno_SelectedIndexChanged(object sender, EventArgs e)
        {
            seleccionarTipoTurno();
        }

        protected void cmbEstudio_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 0 is the placeholder inserted by LimpiarComboEstudio.
                if (cmbEstudio.SelectedIndex != 0)
                {
                    // Prestador 0 in Session makes Calendario_DayRender and
                    // Calendario_SelectionChanged use the estudio agenda instead of a leftover
                    // prestador agenda.
                    intPrestador = 0;
                    Session["Prestador"] = intPrestador;
                    // The next two calls read the intEstudio field, so it must be set first.
                    intEstudio = int.Parse(cmbEstudio.SelectedValue);
                    Session["intEstudio"] = intEstudio;

                    ArmarGrillaHorariosEstudio();
                    lstOpHorarios.Items.Clear();
                    TraerDiasAgendaEstudio();

                    //mostramos los demas elementos
                    MostrarElementos();
                    // Times stay hidden until a day is chosen on the calendar.
                    divHorarios.Visible = false;
                    strModo = "TurnoEstudio";
                    Session["strModo"] = strModo;
                }
                else
                {
                    OcultarElementos();
                    MostrarMensaje(false);
                }
            }
            catch (Exception)
            {                
                throw;
            }
        }

        /// <summary>
        /// Runs once for each day cell while the calendar renders. With a prestador selected and
        /// its agenda in Session["dtTurnos"], it paints from that table. Otherwise it passes
        /// dtAgendaEstudio, which is null on postbacks, so CargarCalendario reads the Session copy.
        /// </summary>
        protected void Calendario_DayRender(object sender, System.Web.UI.WebControls.DayRenderEventArgs e)
        {
            try
            {
                DataTable dtTurnosPrestador = Session["dtTurnos"] as DataTable;
                // Session["Prestador"] must hold a number; a null entry throws here, and the error
                // is written to the labels and rethrown.
                if ((int.Parse(Session["Prestador"].ToString()) != 0) && (dtTurnosPrestador != null))
                {
                    CargarCalendario(sender, e, dtTurnosPrestador);
                }
                else
                {
                    CargarCalendario(sender, e, dtAgendaEstudio);
                }
            }
            catch (System.Exception ex)
            {
                lbError.Text = ex.ToString();
                Label1.Text = ex.ToString();
                Label5.Text = ex.Message;
                throw ex;
            }
        }
        //'Traemos los turnos de estudio 
        private void TraerDiasAgendaEstudio()
        {            
            AgendaBLL objAgenda = new AgendaBLL();
            Pacientes objPaciente = (Pacientes)Session["objPaciente"];

            // Falls back to objPacienteBis and stores it under objPaciente, so later handlers find
            // the patient under the usual key.
            if (objPaciente == null)
            {
                objPaciente = (Pacientes)Session["objPacienteBis"];
                Session["objPaciente"] = Session["objPacienteBis"];
            }
            string strConexion = ((Conexion)Session["objConexion"]).Cadena;
            try
            {
               
                //solicitamos la agenda del equipo
                if (intEstudio != 0)
                {
                    // The agenda is asked for by the patient's mutual and the estudio. With
                    // intEstudio 0 nothing is loaded, and the field and Session keep their
                    // previous values.
                    dtAgendaEstudio = objAgenda.TraerAgendaEquipo(strConexion, int.Parse(objPaciente.CodMutual.ToString()), intEstudio);
                    Session["dtAgendaEstudio"] = dtAgendaEstudio;  
                }
                
            }
            catch (Exception)
            {                
                throw;
            }
            finally
            {
                objAgenda = null;
            }
        }

        protected void Calendario_SelectionChanged(object sender, System.EventArgs e)
        {
            TurnosBLL objTurno = new TurnosBLL();
            try
            {                
                AgendaBLL objAgenda = new AgendaBLL();
                Pacientes objPaciente = (Pacientes)Session["objPaciente"];
                DateTime dtFechaTurno;
                int intTurnosDisponibles;
                bool blnEncontroTurnos = false;
                DataTable dtHorarios;
                // dtfechaSeleccionada is an instance field, so it only lives for this request.
                dtfechaSeleccionada = Calendario.SelectedDate;

                blbMensajeTurno.Text = "";

                // Both branches need the chosen day to be today or later. For example, a past day
                // with Prestador 5 fails both tests and reaches the final else, which hides the
                // times.
                if ((int.Parse(Session["Prestador"].ToString()) != 0) && dtfechaSeleccionada.Date >= DateTime.Now.Date)
                {
                    // Each agenda row is a Fecha with its count of free slots in Libres. Only a
                    // row for the chosen date with Libres above 0 loads times; a matching row with
                    // Libres 0 leaves blnEncontroTurnos false and the times hidden.
                    foreach (DataRow dr in ((DataTable)Session["dtTurnos"]).Rows)
                    {
                        dtFechaTurno = System.DateTime.Parse(dr["Fecha"].ToString());
                        Servicios objServicio = (Servicios)Session["Servicio"];
                        intTurnosDisponibles = int.Parse(dr["Libres"].ToString());
                        if (dtfechaSeleccionada.Date == dtFechaTurno.Date && intTurnosDisponibles > 0)
                        {
                            // Establishment 1 picks the times query by the service name: two name
                            // checks choose their own queries, and any other name uses
                            // TraerHorariosDiarios, as every other establishment does.
                            if (objServicio.Establecimiento == 1)
                            {
                                if(objServicio.Nombre.ToUpper().Trim().Contains("MERLO"))
                                { dtHorarios = objTurno.TraerHorariosDiariosMerlo(((Conexion)Session["objConexion"]).Cadena, int.Parse(Session["Prestador"].ToString()), dtfechaSeleccionada, int.Parse(((Usuarios)Session["objUsuario"]).HC)); }
                                else
                                {
                                    if (objServicio.Nombre.ToUpper().Trim().Contains("MALDONADO BAS"))
                                    { dtHorarios = objTurno.TraerHorariosDiariosMBAS(((Conexion)Session["objConexion"]).Cadena, int.Parse(Session["Prestador"].ToString()), dtfechaSeleccionada, int.Parse(((Usuarios)Session["objUsuario"]).HC)); }

                                    else
                                    {
                                        dtHorarios = objTurno.TraerHorariosDiarios(((Conexion)Session["objConexion"]).Cadena, int.Parse(Session["Prestador"].ToString()), dtfechaSeleccionada, int.Parse(((Usuarios)Session["objUsuario"]).HC));
                                    }
                                }
                                
                            }
                            else
                            {
                                dtHorarios = objTurno.TraerHorariosDiarios(((Conexion)Session["objConexion"]).Cadena, int.Parse(Session["Prestador"].ToString()), dtfechaSeleccionada, int.Parse(((Usuarios)Session["objUsuario"]).HC));
                            }

                            MostrarHorariosDisponibles(dtHorarios, dtfechaSeleccionada);
                            // Marks that a row matched, so the check after the loops keeps
                            // divHorarios as MostrarHorariosDisponibles left it.
                            blnEncontroTurnos = true;

                        }

                    }
                }
                else if ((Convert.ToInt32(Session["intEstudio"]) != 0) && dtfechaSeleccionada.Date >= DateTime.Now.Date)
                {
                    // The fields are empty on this postback, so the agenda and the estudio code
                    // are restored from Session before the loop uses them.
                    dtAgendaEstudio = (DataTable)Session["dtAgendaEstudio"];
                    intEstudio = int.Parse(Session["intEstudio"].ToString());
                    foreach (DataRow dr in dtAgendaEstudio.Rows)
                    {
                        dtFechaTurno = System.DateTime.Parse(dr["Fecha"].ToString());
                        intTurnosDisponibles = int.Parse(dr["Libres"].ToString());
                        if (dtfechaSeleccionada.Date == dtFechaTurno.Date && intTurnosDisponibles > 0)
                        {
                            // Estudio times are asked by the patient's mutual, the estudio and the
                            // date, not by the user HC.
                            dtHorarios = objAgenda.TraerHorariosDiariosEstudio(((Conexion)Session["objConexion"]).Cadena,
                            int.Parse(objPaciente.CodMutual.ToString()), intEstudio,
                            dtfechaSeleccionada);
                            MostrarHorariosDisponibles(dtHorarios, dtfechaSeleccionada);
                            blnEncontroTurnos = true;
                        }

                    }
                }
                else
                {
                    divHorarios.Visible = false;
                }

                if (blnEncontroTurnos == false)
                {
                    // No matching row with free slots means no times list is shown.
                    divHorarios.Visible = false;
                }
            }

            //en caso de error lo mostramos
            catch (Exception ex)
            {
                lbError.Text = ex.ToString();
                Label1.Text = ex.ToString();
                Label5.Text = ex.Message;
            }
        }


        /// <summary>
        /// Paints a day cell light blue when any row of dt has that date with Libres above 0; days
        /// with no row, or only full rows, keep their normal look. A null dt is replaced by the
        /// Session estudio agenda, and if that is null too nothing is painted. Parse errors go to
        /// the labels instead of stopping the render.
        /// </summary>
        private void CargarCalendario(object sender, System.Web.UI.WebControls.DayRenderEventArgs e, DataTable dt)
        {
            try
            {
                if (dt == null)
                {
                    dt = (DataTable)Session["dtAgendaEstudio"];
                }
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        System.DateTime dtFechaTurno = System.DateTime.Parse(dr["Fecha"].ToString());
                        int intTurnosDisponibles = int.Parse(dr["Libres"].ToString());
                        if (e.Day.Date == dtFechaTurno.Date && intTurnosDisponibles > 0)
                        {
                            e.Cell.BackColor = System.Drawing.Color.LightBlue;                           
                        }

                    }
                }
            }
            //en caso de error lo mostramos
            catch (Exception ex)
            {
                Label1.Text = ex.ToString();
                Label5.Text = ex.Message;
            }
        }

        /// <summary>
        /// Switches the form to prestador mode: the specialty and prestador combos are shown with
        /// their placeholders, the estudio combo is hidden, and the grid title names a doctor's
        /// hours.
        /// </summary>
        private void SetearElementosPrestador()
        {
            try
            {
                lblEspecialidadEstudio.Text = "Especialidad:";
                
                //mostramos los combos correspondientes
                cmbEspecialidad.Visible = true;
                LimpiarComboEspecialidad();
                lblMedico.Visible = true;
                cmbPrestadores.Visible = true;
                lblEspecialidadEstudio.Visible = true;

                //mostramos los combos correspondientes
                LimpiarComboPrestadores();
                cmbEstudio.Visible = false;
                lblTituloGrilla.Text = "Horario de Atencion del Medico";
            }
            catch (Exception ex)
            {
                Label1.Text = ex.ToString();
                Label5.Text = ex.Message;
            }
        }
        
        
        /// <summary>
        /// Keeps one placeholder at index 0. If an item with the placeholder text exists, the
        /// selection moves to index 0; otherwise the text is inserted there. CargarPrestador treats
        /// index 0 as no prestador chosen.
        /// </summary>
        private void LimpiarComboPrestadores()
        {
            try
            {
                bool blnEsta = false;
                foreach (ListItem item in cmbPrestadores.Items)
                {
                    if (item.Text == "-Seleccione el Prestador-")
                    {
                        blnEsta = true;
                        break;
                    }
                }

                if (blnEsta == true)
                    cmbPrestadores.SelectedIndex = 0;
                else
                    cmbPrestadores.Items.Insert(0, "-Seleccione el Prestador-");
            }
            catch (Exception ex)
            {
                Label1.Text = ex.ToString();
                Label5.Text = ex.Message;
            }
        }

        private void LimpiarComboEspecialidad()
        {
            try
            {
                Servicios objServicio = (Servicios)Session["Servicio"];
                
                // Establishment 7 gets no placeholder, so index 0 is the -TODAS- entry added by
                // CargarComboEspecialidades; every other establishment gets the placeholder at
                // index 0.
                if (objServicio.Establecimiento != 7)
                {
                    cmbEspecialidad.Items.Insert(0, "-Seleccione la Especialidad-");
                    cmbEspecialidad.DataBind();
                }
                
                cmbEspecialidad.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Label1.Text = ex.ToString();
                Label5.Text = ex.Message;
            }
        }

    
        /// <summary>
        /// Reads the specialties, passing 0 as the second argument. For establishment 7 it puts a
        /// -TODAS- entry with code 0 first. Every path then loads the prestador combo for specialty
        /// 0 and stores -TODAS- as the specialty name for the receipt, so prestadores are listed
        /// before any specialty is chosen.
        /// </summary>
        public void CargarComboEspecialidades(string strCadenaConexion)
        {
            EspecialidadesBLL objEspecialidad = new EspecialidadesBLL();
            try
            {
                Servicios objServicio = (Servicios)Session["Servicio"];

                List<Especialidades> listEspecialidad = objEspecialidad.TraerEspecialidades(strCadenaConexion, 0);

                //Es PROVEEDORA PRIVADA -Colocamos como obligatorio Todas las Especialidades



                if (listEspecialidad.Count > 0 && objServicio.Establecimiento == 7)
                {
                    Especialidades objEspeci = new Especialidades();
                    objEspeci.Codigo = 0;
                    objEspeci.Nombre = "-TODAS-";
                    listEspecialidad.Insert(0, objEspeci);

                    int intCodigoEspecialidad = 0;

                    //armamos el combo de prestadores
                    CargarComboPrestador(strCadenaConexion, intCodigoEspecialidad);

                    //Nombre especialidad para el comprobante
                    Session["EspecialidadNombre"] = "-TODAS-";
                }
                else
                {
                    if (objServicio.Establecimiento == 7)
                    {

                        Especialidades objEspeci = new Especialidades();
                        objEspeci.Codigo = 0;
                        objEspeci.Nombre = "-TODAS-";
                        listEspecialidad.Insert(0, objEspeci);

                        CargarComboPrestador(strCadenaConexion,0);
                            //Nombre especialidad para el comprobante
                            Session["EspecialidadNombre"] = "-TODAS-";

                    }
                    else
                    {

                        CargarComboPrestador(strCadenaConexion, 0);
                        //Nombre especialidad para el comprobante
                        Session["EspecialidadNombre"] = "-TODAS-";

                    }

                }

                // Binding happens after any insert so that -TODAS- is the first item;
                // LimpiarComboEspecialidad then sets the placeholder and the selection.
                cmbEspecialidad.DataSource = listEspecialidad;
                cmbEspecialidad.DataTextField = "Nombre";
                cmbEspecialidad.DataValueField = "Codigo";
                cmbEspecialidad.DataBind();
                LimpiarComboEspecialidad();
            }
            catch (Exception ex)
            {
                lbError.Text = ex.ToString();
                Label5.Text=ex.Message;
            }
        }
        
        private void OcultarCombos()
        {
            lblEspecialidadEstudio.Visible = false;
            lblMedico.Visible = false;
            cmbEspecialidad.Visible = false;
            cmbEstudio.Visible = false;
            cmbPrestadores.Visible = false;
        }

        /// <summary>
        /// Only establishment 24 gets a subtitle that limits web booking to medical consults;
        /// others keep the markup text.
        /// </summary>
        private void setearLabel()
        {
            Servicios objServicio = (Servicios)Session["Servicio"];

            if(objServicio.Establecimiento == 24)
            {
                lblSubTitulo.Text = "Estimado Paciente: Por este medio, sólo puede reservar un turno para Consulta Médica.</br> Si necesita solicitar turno para estudios y/o prácticas, así como también para Rehabilitación de Voz y Lenguaje, por favor comuníquese a nuestros Datos de Contacto";
            }
        }              

        private void MostrarMensaje(bool blnMostrar)
        {
            //para mostrar mensajes 
            try
            {
                if (blnMostrar)
                {
                    divMensaje.Visible = true;
                }
                else
                {
                    divMensaje.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Label5.Text = ex.Message;
            }
        }

        /// <summary>
        /// Loads the prestadores for a specialty and the patient HC. It keeps the list in
        /// Session["ListPrestadores"] for the note lookup in CargarPrestador and ends with the
        /// placeholder at index 0.
        /// </summary>
        private void CargarComboPrestador(string strCadenaConexion, int intCodigoEspecialidad)
        {
            PrestadoresBLL objPrestador = new PrestadoresBLL();

            try
            {
                // When the user object has no HC, it is copied from Session["Hc"]; the HC text
                // must parse as an int for the query.
                if (((Usuarios) Session["objUsuario"]).HC == null)
                    ((Usuarios) Session["objUsuario"]).HC = Session["Hc"].ToString();

               

                //Traer los prestadores que atiende el paciente
                List<Prestadores> listPrestador = objPrestador.TraerPrestadoresByEspecialidad(strCadenaConexion, intCodigoEspecialidad, int.Parse(((Usuarios) Session["objUsuario"]).HC));
                Session["ListPrestadores"] = listPrestador;

                cmbPrestadores.DataSource = listPrestador;
                cmbPrestadores.DataTextField = "Nombre";
                cmbPrestadores.DataValueField = "Codigo";
                if (cmbPrestadores.Items.Count != 0)
                    cmbPrestadores.DataBind();

                LimpiarComboPrestadores();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = "Error " + ex.Message;
                Label5.Text = ex.Message;
            }
        }

        protected void CargarPrestador()
        {
            try
            {
                // Any index but the placeholder saves the prestador and then the patient's mutual
                // in Session. AtiendeMutual, ArmarGrillaHorariosPrestador and
                // TraerDiasAgendaMedico all read those two keys, so they must be set first.
                if (cmbPrestadores.SelectedIndex != 0)
                {
                    Session["Prestador"] = int.Parse(cmbPrestadores.SelectedValue);
                    Pacientes objPaciente = (Pacientes)Session["objPaciente"];

                    int intPrestadorSeleccionado = int.Parse(cmbPrestadores.SelectedValue);

                    // Same fallback to objPacienteBis as in TraerDiasAgendaEstudio.
                    if (objPaciente == null)
                    {
                        objPaciente = (Pacientes)Session["objPacienteBis"];
                        Session["objPaciente"] = Session["objPacienteBis"];
                    }
                    Session["Mutual"] = objPaciente.CodMutual; //la PARTICULAR de un prestador sin cobertura no queda para los demas

                    // Clears the day chosen for the previous prestador.
                    Calendario.SelectedDates.Clear();

                    // If the patient cannot book on the web, AtiendeMutual is not called;
                    // otherwise a false from it means this prestador does not take the patient's
                    // mutual.
                    if (((Pacientes)Session["objPaciente"]).OtorgaTurnoWeb == false || AtiendeMutual() == false)
                    {
                      

                        Servicios objServicio = (Servicios)Session["Servicio"];

                        string mensaje = string.Empty;
                        
                        // The message depends on the service name. One service only shows a phone
                        // notice. Another lets booking go on with Mutual forced to "1" and a
                        // notice about paying privately. All others block web booking.
                        if (objServicio.Nombre.ToUpper().Contains("CENTRO MODELO DE PEDIATRIA SRL"))
                        {
                            mensaje = "Si Ud. tiene inconvenientes en reservar su turno, comuníquese al teléfono 0000-000000 de 08:00 a 21:00 hs.. Disculpe las molestias ocasionadas ";
                            lblMensaje.Text = mensaje;
                            MostrarMensaje(true);
                            OcultarElementos();
                        }
                        else
                        {
                            if (objServicio.Nombre.ToUpper().Contains("HUMANA"))
                            {
                                mensaje = "Su mutual no tiene cobertura para el profesional seleccionado, al realizar la consulta deberá abonar en forma PARTICULAR.";                                
                                // Set before TraerDiasAgendaMedico, which passes Session["Mutual"]
                                // to the agenda query, so this agenda is read with mutual 1; the
                                // reset at the start of this method restores the patient's mutual
                                // on the next selection.
                                Session["Mutual"] = "1";

                                ArmarGrillaHorariosPrestador();
                                TraerDiasAgendaMedico();
                                lstOpHorarios.Items.Clear();
                                MostrarElementos();

                                lblMensaje.Text = mensaje;
                                MostrarMensaje(true);
                                divHorarios.Visible = false;
                            }
                            else
                            {
                                mensaje = "Con su mutual no puede reservar turnos web, deberá solicitar el turno telefónicamente . Disculpe las molestias ocasionadas.";
                                lblMensaje.Text = mensaje;
                                MostrarMensaje(true);
                                OcultarElementos();
                            }
                        }
                    }
                    else
                    {

                        //Setear mensaje Nota del Prestador
                        var listPrestadores = Session["ListPrestadores"] as List<Prestadores>;

                        ArmarGrillaHorariosPrestador();
                        TraerDiasAgendaMedico();
                        lstOpHorarios.Items.Clear();
                        //mostramos los demas elementos
                        MostrarElementos();

                        MostrarMensaje(false);                        
                        lbSubtitulo.Visible = false;
                        divHorarios.Visible = false;
                       
                        // The note comes from the list saved by CargarComboPrestador; FindIndex
                        // gives -1 when the selected code is not in it, and then the note stays
                        // hidden.
                        if(listPrestadores.Count!=0)
                        {
                            var resultado = listPrestadores.FindIndex(x => x.Codigo == intPrestadorSeleccionado);

                            if (resultado != -1)
                            {

                                // Only a non-blank NotaWeb is shown, with a "Nota: " prefix.
                                if (listPrestadores[resultado].NotaWeb.Trim() != string.Empty)
                                {
                                    string mensaje = "Nota: " + listPrestadores[resultado].NotaWeb;
                                    lbSubtitulo.Text = mensaje;
                                    lbSubtitulo.Visible = true;
                                }


                            }
                            else
                            {
                                lbSubtitulo.Visible = false;
                            }
                        }

                    }
                }
                else
                {
                    //ocultamos elementos
                    OcultarElementos();
                    // With the placeholder chosen, the saved list is dropped and the calendar
                    // area, message and note are hidden.
                    Session["ListPrestadores"] = null;

                    MostrarMensaje(false);
                    lbSubtitulo.Visible = false;
                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = "Error " + ex.Message;
                Label5.Text = ex.Message;
            }
        }


        /// <summary>
        /// Asks whether the prestador in Session["Prestador"] takes the mutual in
        /// Session["Mutual"]. On any error, such as a missing key, it shows the message and returns
        /// true, so CargarPrestador goes on as if the mutual were accepted.
        /// </summary>
        public bool AtiendeMutual()
        {
            PrestadoresBLL objPresta = new PrestadoresBLL();
            try
            {
                bool blnAtiende = objPresta.blnAtiendeMutual(((Conexion)Session["objConexion"]).Cadena,
                    int.Parse(Session["Prestador"].ToString()),
                    int.Parse(Session["Mutual"].ToString()));
                return blnAtiende;
            }
            catch (Exception ex)
            {
                Label5.Text = ex.Message;
                return true;
            }
        }


        /// <summary>
        /// Calls blnControlaPrimeraVez for the prestador in Session and the user HC; like
        /// AtiendeMutual, it answers true when the call fails.
        /// </summary>
        public bool ControlarPrimeraVez()
        {
            TurnosBLL objTurno = new TurnosBLL();
            try
            {
                bool blnPrimeraVez = objTurno.blnControlaPrimeraVez(((Conexion)Session["objConexion"]).Cadena, int.Parse(Session["Prestador"].ToString()),
                     int.Parse(((Usuarios)Session["objUsuario"]).HC));
                return blnPrimeraVez;
            }
            catch (Exception ex)
            {
                Label5.Text = ex.Message;
                return true;
            }
        }

        private void OcultarElementos()
        {
            try
            {
                divCalendario.Visible = false;
                divGrilla.Visible = false;
                divHorarios.Visible = false;
                divReferencias.Visible = false;
                divMailOftalmologia.Visible = false;
            }
            catch (Exception ex)
            {
                Label5.Text = ex.Message;
            }
        }

        /// <summary>
        /// Shows the calendar, grid and references, but not the times, which wait for a chosen day,
        /// nor divMailOftalmologia, which is only ever hidden here.
        /// </summary>
        private void MostrarElementos()
        {
            //mostramos o no los datos de la derecha
            try
            {
                divCalendario.Visible = true;
                divGrilla.Visible = true;
                divReferencias.Visible = true;

            }
            catch (Exception ex)
            {
                Label5.Text = ex.Message;
            }
        }



        /// <summary>
        /// Binds the hours of the prestador in Session["Prestador"] to the grid. The table is
        /// cleared only after DataBind has built the grid rows from it, so the grid keeps its
        /// content.
        /// </summary>
        private void ArmarGrillaHorariosPrestador()
        {
            PrestadoresBLL objPrestador = new PrestadoresBLL();
            DataTable dtHorario;
            try
            {
                dtHorario = objPrestador.TraeHorariosPrestador(((Conexion)Session["objConexion"]).Cadena, int.Parse(Session["Prestador"].ToString()));
                grvHorarioPrestador.DataSource = dtHorario;
                grvHorarioPrestador.DataBind();
                objPrestador = null;
                dtHorario.Clear();
                dtHorario = null;
            }
            catch (Exception ex)
            {
                Label5.Text = ex.Message;
            }
        }
        
        //'Traemos los turnos de Medico 
        private void TraerDiasAgendaMedico()
        {
            // Loads the prestador agenda, with Fecha and Libres per row, for the patient HC and
            // Session["Mutual"], and stores it in Session["dtTurnos"] for the calendar handlers.
            // With Prestador 0 it does nothing, so an older dtTurnos stays in Session.
            TurnosBLL objTurno = new TurnosBLL();
            try
            {                
                if (int.Parse(Session["Prestador"].ToString()) != 0)
                {

                    if (((Usuarios) Session["objUsuario"]).HC == null)
                        ((Usuarios) Session["objUsuario"]).HC = Session["Hc"].ToString();

                    dtTurno = objTurno.TraerAgenda(((Conexion)Session["objConexion"]).Cadena,
                        int.Parse(Session["Prestador"].ToString()),
                        int.Parse(((Usuarios)Session["objUsuario"]).HC), 
                        null, int.Parse(Session["Mutual"].ToString()));
                    Session["dtTurnos"] = dtTurno;
                }

            }
            catch (Exception ex)
            {
                Label5.Text = ex.Message;
            }
        }
                
        /// <summary>
        /// Lists the times by Hora text and Codigo value; the Codigo of the chosen item is what
        /// GuardarTurno books. An empty table leaves the old items in the list but hides
        /// divHorarios.
        /// </summary>
        private void MostrarHorariosDisponibles(DataTable dtHorarios, DateTime dtFechaSeleccionada)
        {
            try
            {
                if (dtHorarios.Rows.Count != 0)
                {
                    lstOpHorarios.DataSource = dtHorarios;
                    lstOpHorarios.DataTextField = "Hora";
                    lstOpHorarios.DataValueField = "Codigo";
                    lstOpHorarios.DataBind();
                    lblTituloHorarios.Text = "Turnos libres para el " + dtFechaSeleccionada.ToShortDateString();
                }
                divHorarios.Visible = dtHorarios.Rows.Count != 0;
            }
            catch (Exception ex)
            {
                Label5.Text = ex.Message;
            }

        }

        protected void lstOpHorarios_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                blbMensajeTurno.Text = "";
                //guardamos los datos del turno
                intCodigoTurno = int.Parse(lstOpHorarios.SelectedItem.Value);

            }
            catch (Exception ex)
            {
                Label5.Text = ex.Message;
            }

        }

        /// <summary>
        /// Books the time selected in lstOpHorarios. With no selection, or a value of 0, it returns
        /// an empty string and saves nothing.
        /// </summary>
        public string GuardarTurno()
        {
            try
            {
                string strRta;
                int intHCPaciente = -1;
                int? intEstudio = null;
                int intTurnoSeleccionado = 0;
                if (lstOpHorarios.SelectedItem != null)
                    intTurnoSeleccionado = int.Parse(lstOpHorarios.SelectedItem.Value);
                if (intTurnoSeleccionado != 0)
                {
                    Pacientes objPacienteBD = new Pacientes();
                    PacientesBLL objPaciente = new PacientesBLL();

                    TurnosBLL objTurno = new TurnosBLL();
                    
                    //busco el paciente
                    string strConexion = ((Conexion)Session["objConexion"]).Cadena;
                                       
                    Usuarios objUsuario = (Usuarios)Session["objUsuario"];
                    // The HC comes from the user object. Session["Hc"] is used instead when that
                    // object or its HC is missing, or when the HC parses to 0.
                    if (objUsuario == null || objUsuario.HC == null)
                        intHCPaciente = Convert.ToInt32(Session["Hc"]);
                    else
                        intHCPaciente = int.Parse(objUsuario.HC);
                    
                    if (intHCPaciente == 0)
                        intHCPaciente = Convert.ToInt32(Session["Hc"]); 
                    List<Pacientes> listPaciente = objPaciente.Traer(strConexion, intHCPaciente);
                    // Only the last patient of the list is kept in objPacienteBD.
                    foreach (Pacientes pac in listPaciente)
                    {
                        objPacienteBD = pac;
                    }

                    //verificamos los combos de estudios y medicos
                    
                    int intTipoTurno = int.Parse(cmbTipoTurno.SelectedValue);
                    // Turn type 2 is estudio mode, so only then is the estudio code sent with the
                    // booking; otherwise null is sent.
                    if(intTipoTurno == 2)
                        intEstudio = int.Parse(cmbEstudio.SelectedValue);
                    
                    strRta = objTurno.AgregarTurno(strConexion, intTurnoSeleccionado, intHCPaciente,
                        int.Parse(Session["Mutual"].ToString()), intEstudio);

                    // An empty answer from AgregarTurno means the booking was saved; any other
                    // text is returned as the message for blbMensajeTurno.
                    if (strRta == "")
                    {
                        //creamos las variables para el comprobante
                        Session["Turno"] = intTurnoSeleccionado;
                        Session["VolverComprobante"] = "../frmPacienteReservaTurnos.aspx";
                        if (intTipoTurno == 2)
                        {
                            Session["Estudio"] = cmbEstudio.SelectedItem.Text;
                            // Redirect with false does not end the response, so the method still
                            // sets the success text and returns it; the browser then goes to the
                            // receipt page for the turn type.
                            Response.Redirect("frmComprobanteTurnoEquipo.aspx", false);
                        }                            
                        else
                        {
                            Response.Redirect("frmComprobanteTurno.aspx", false);
                        }
                        strRta = "Turno Agregado Exitosamente";                        
                    }
                }
                else
                {
                    strRta = "";
                }
                return strRta;
            }
            catch (Exception ex)
            {
                Label5.Text = ex.Message;
                // On error the message goes to Label5 and the booking label is left empty.
                return "";
            }
        }
        
        protected void btnReservarTurno_Click(object sender, EventArgs e)
        {
            blbMensajeTurno.Text = GuardarTurno();
        }

        /// <summary>
        /// Value 0 only switches to prestador mode and hides the note. Value 1 also loads the
        /// specialties and, through them, the prestadores for specialty 0. Value 2 switches to
        /// estudio mode and loads the estudios for the patient's mutual. Every value ends with the
        /// calendar area and message hidden.
        /// </summary>
        private void seleccionarTipoTurno()
        {
            try
            { 
            string strConexion = ((Conexion)Session["objConexion"]).Cadena;
            if (cmbTipoTurno.SelectedValue == "0")
            {
                SetearElementosPrestador();
                    lbSubtitulo.Visible = false;
                }

            if (cmbTipoTurno.SelectedValue == "1")
                {
                    SetearElementosPrestador();
                    CargarComboEspecialidades(strConexion);
                }
            if (cmbTipoTurno.SelectedValue == "2")
                {
                    SetearElementosEstudio();                    
                    // Mutual must be in Session before CargarComboEstudio filters estudios by it;
                    // here the patient is read from objPacienteBis, not objPaciente.
                    Session["Mutual"] = ((Pacientes)Session["objPacienteBis"]).CodMutual;
                    CargarComboEstudio();
                }
                OcultarElementos();
                MostrarMensaje(false);
            }
            catch (Exception ex)
            {
                Label5.Text = ex.Message;
            }



        }

        protected void Calendario_Load(object sender, EventArgs e)
        {
            

        
        }



        /// <summary>
        /// Switches to estudio mode: only the estudio combo is shown, and all three combos are
        /// emptied, so CargarComboEstudio binds into an empty list.
        /// </summary>
        private void SetearElementosEstudio()
        {
            try
            {
                lblEspecialidadEstudio.Text = "Estudio:";
                cmbEspecialidad.Visible = false;
                LimpiarComboEspecialidad();
                lblMedico.Visible = false;
                cmbPrestadores.Visible = false;
                cmbEstudio.Visible = true;
                lblTituloGrilla.Text = "Horario para la realización del estudio";
                cmbEspecialidad.Items.Clear();
                cmbEstudio.Items.Clear();
                cmbPrestadores.Items.Clear();
            }
            catch (Exception)
            {
                throw;
            }
        }

        //Cargamos los Estudios
        public void CargarComboEstudio()
        {
            // Binds the estudios for Session["Mutual"], then puts the placeholder at index 0,
            // which cmbEstudio_SelectedIndexChanged treats as no estudio. Errors are rethrown, and
            // seleccionarTipoTurno shows them in Label5.
            EstudioBLL objEstudio = new EstudioBLL();
            string strConexion = ((Conexion)Session["objConexion"]).Cadena;
            try
            {
                ////solicitamos los estudios según la Mutual que tiene el paciente
                cmbEstudio.DataSource = objEstudio.TraerEstudios(strConexion, int.Parse(Session["Mutual"].ToString()));
                cmbEstudio.DataTextField = "Nombre";
                cmbEstudio.DataValueField = "Codigo";
                cmbEstudio.DataBind();
                LimpiarComboEstudio();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objEstudio = null;
            }
        }

        private void LimpiarComboEstudio()
        {
            try
            {
                // Inserted after DataBind, because binding replaces the items and would drop a
                // placeholder added earlier.
                cmbEstudio.Items.Insert(0, "-Seleccione un Estudio-");
                cmbEstudio.SelectedIndex = 0;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fills the same grid as the prestador view with the hours of the estudio in the
        /// intEstudio field, so that field must be set in this request. The finally clears the
        /// table only after DataBind has built the rows.
        /// </summary>
        private void ArmarGrillaHorariosEstudio()
        {
            EstudioBLL objEstudio = new EstudioBLL();
            DataTable dtHorario = new DataTable();
            try
            {
                dtHorario = objEstudio.TraeHorariosEstudio(((Conexion)Session["objConexion"]).Cadena, intEstudio);
                grvHorarioPrestador.DataSource = dtHorario;
                grvHorarioPrestador.DataBind();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objEstudio = null;
                dtHorario.Clear();
                dtHorario = null;
            }
        }
    }
}
