/*
 * Page where a patient sees their pending and past appointments, cancels the ticked ones, or opens
 * a printable receipt for one. The first request binds both grids from the patient's
 * clinical-history number, taken from the Usuarios object in session; later requests rely on view
 * state and rebind only after a cancel or a history page change. The print button passes the
 * chosen appointment and a return address to the receipt page through session.
 */
using System;
using System.Collections.Generic;
using Negocio;
using Entidad;

namespace PaginaWeb
{
    public partial class frmPacienteConsultaTurnos : System.Web.UI.Page
    {
        #region "Variables"

        public string strCadenaConexion;
        public string strHC;
        public int intPrestador;
        /// <summary>
        /// Data keys of rows to re-tick after a rebind; it is created empty on every request.
        /// </summary>
        private List<int> FilasSeleccionadasList = new List<int>();

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                CargarGrillaTurnos();
                CargarGrillaHistoricoTurnos();
                // Clears any appointment number left in session by an earlier print.
                Session["Turno"] = null;
               }
           
        }

        #region "Metodos"
        private void CargarGrillaTurnos()
        {
            PacientesBLL objPacientesBLL = new PacientesBLL();
            
            try
            {
                System.Data.DataTable dt;
                int HCNumero = 0;

                // When the user has no HC yet it is filled from Session["Hc"]; Convert.ToInt32
                // turns a missing value into 0, so the lookup then runs with HC 0.
                if (((Usuarios)Session["objUsuario"]).HC == null)
                {
                    HCNumero = System.Convert.ToInt32(Session["Hc"]);
                    ((Usuarios)Session["objUsuario"]).HC = HCNumero.ToString();
                   
                }
                
                // HC must parse as an Int32 here and in the history load, which runs next and
                // depends on the assignment above.
                dt = objPacientesBLL.TraerTurnosPaciente(((Conexion)Session["objConexion"]).Cadena, (System.Int32.Parse(((Usuarios)Session["objUsuario"]).HC)));
                if (dt.Rows.Count != 0)
                {
                    grvTurnos.DataSource = dt;
                    grvTurnos.DataBind();
                    // An empty result hides the grid, buttons and messages instead, so the action
                    // buttons appear only when there are rows to act on.
                    MostrarElementos();

                    for (int i = 0; i < grvTurnos.Rows.Count; i++)
                    {
                        // Each row's data key is the appointment number used by the cancel and
                        // print handlers.
                        int numeroFila = int.Parse(grvTurnos.DataKeys[i].Value.ToString());

                        if (FilasSeleccionadasList.Count != 0)
                        {
                            foreach (int item in FilasSeleccionadasList)
                            {
                                if (item == numeroFila)
                                {
                                    System.Web.UI.WebControls.CheckBox chkbox = (System.Web.UI.WebControls.CheckBox)grvTurnos.Rows[i].FindControl("chk");
                                    chkbox.Checked = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    OcultarElementos();
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objPacientesBLL = null;
            }
        }
        
        private void CargarGrillaHistoricoTurnos()
        {
            PacientesBLL objPacienteBLL = new PacientesBLL();
            System.Data.DataTable dt = new System.Data.DataTable();
            
            try
            {
                dt = objPacienteBLL.TraerHistoricoTurnosPaciente(((Conexion)Session["objConexion"]).Cadena, (System.Int32.Parse(((Usuarios)Session["objUsuario"]).HC)));

                // With no past appointments the history block is hidden and only the title label
                // explains why.
                if (dt.Rows.Count != 0)
                {
                    grvHistoricoTurnos.DataSource = dt;
                    grvHistoricoTurnos.DataBind();
                    lblTituloHistorico.Text = "Turnos solicitados con anterioridad.";
                    divGrillaHistorico.Visible = true;
                }
                else
                {
                    lblTituloHistorico.Text = "no posee turnos solicitados con anterioridad.";
                    divGrillaHistorico.Visible = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objPacienteBLL = null;
                // The grid has already built its rows from the table during DataBind, so clearing
                // it afterwards leaves the display intact.
                dt.Clear();
            }
        }

        /// <summary>
        /// Switches the page to its no-appointments state; MostrarElementos sets the same six
        /// controls the opposite way.
        /// </summary>
        public void OcultarElementos()
        {
            try
            {
                divGrilla.Visible = false;
                divBotones.Visible = false;
                divMensaje.Visible = false;
                divOculto.Visible = false;
                lblSubtitulo.Text = "No posee Turnos Generados";
                lblMensajeSeleccion.Visible = false;
            }
            catch (Exception)
            {
                throw;
            }

        }
        
        public void MostrarElementos()
        {
            try
            {
                divGrilla.Visible = true;
                divBotones.Visible = true;
                divMensaje.Visible = true;
                divOculto.Visible = true;
                lblSubtitulo.Text = "Turnos Solicitados";
                lblMensajeSeleccion.Visible = true;
            }
            catch (Exception)
            {
                throw;
            }

        }
        
        #endregion
        #region "Eventos"

        /// <summary>
        /// Cancels every ticked appointment by its data key, one call per row, then reloads the
        /// pending grid from the database; if nothing is returned the grid section is hidden. The
        /// history grid is not reloaded.
        /// </summary>
        protected void btnCancelar_Click(object sender, EventArgs e)
        {
           
            PacientesBLL objPacienteBLL = new PacientesBLL();
            try
            {
                if (grvTurnos.Rows.Count != 0)
                {
                    for (int i = 0; i < grvTurnos.Rows.Count; i++)
                    {
                        int DesAsigID = int.Parse(grvTurnos.DataKeys[i].Value.ToString());
                        System.Web.UI.WebControls.CheckBox chkbox = (System.Web.UI.WebControls.CheckBox)grvTurnos.Rows[i].FindControl("chk");

                        if (chkbox.Checked == true)
                        {
                            objPacienteBLL.CancelarTurnoPaciente(((Conexion)Session["objConexion"]).Cadena, DesAsigID);
                        }
                    }
                    CargarGrillaTurnos();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        /// <summary>
        /// Acts on the first ticked row only: the loop breaks after it, so ticking several prints
        /// just the topmost.
        /// </summary>
        protected void btnImprimir_Click(object sender, EventArgs e)
        {
            try
            {
                if (grvTurnos.Rows.Count != 0)
                {

                    for (int i = 0; i < grvTurnos.Rows.Count; i++)
                    {
                        int numeroTurno = System.Int32.Parse(grvTurnos.DataKeys[i].Value.ToString());
                        System.Web.UI.WebControls.CheckBox chkbox = (System.Web.UI.WebControls.CheckBox)grvTurnos.Rows[i].FindControl("chk");
                        if (chkbox.Checked == true)
                        {
                            Session["Turno"] = numeroTurno;
                            // The fifth column holds the care area; imaging appointments get the
                            // equipment receipt, any other text the general one.
                            string AreaAtencion = grvTurnos.Rows[i].Cells[4].Text;
                            Session["VolverComprobante"] = "../frmPacienteConsultaTurnos.aspx";
                            
                            
                            if (AreaAtencion == "DIAGNOSTICO POR IMAGENES")
                            {
                                // Passing false keeps the request running so the break and the
                                // finally still execute; the finally then ends the response once a
                                // redirect is pending.
                                Response.Redirect("frmComprobanteTurnoEquipo.aspx", false);
                            }
                            else
                            {
                                Response.Redirect("frmComprobanteTurno.aspx", false);
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                throw;
            }
            finally
            {
                // Response.End stops the rest of the page lifecycle so nothing renders after the
                // redirect.
                if (Response.IsRequestBeingRedirected)
                    Response.End();
            }
        }

        protected void grvHistoricoTurnos_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
        {
             try
            {
                // The grid keeps no data between postbacks, so after moving to the new page it is
                // rebound from the database.
                grvHistoricoTurnos.PageIndex = e.NewPageIndex;
                CargarGrillaHistoricoTurnos();
            }
            catch (Exception)
            {
                throw;
            }

        }
      
        #endregion
    }
}
