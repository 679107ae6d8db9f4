/*
 * Shows a logged-in provider's schedule: a grid of their hours, a calendar that shades days with
 * free slots, and a per-day summary of appointments when a date is picked. The agenda table is
 * loaded on first load and kept in Session["dtTurnos"], because page fields are rebuilt each
 * request. Every later request reads it back so DayRender can shade cells. Queries use the
 * provider code stored as a string in Session["objUsuario"] by the login page, and the agenda and
 * summary queries are skipped when that code is 0.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Entidad;
using Negocio;
using System.Data;

namespace PaginaWeb
{
    public partial class frmPrestadorConsultarAgenda : System.Web.UI.Page
    {
        /// <summary>
        /// Agenda rows with Fecha and Libres columns, restored from the session on postbacks and
        /// read by Calendario_DayRender.
        /// </summary>
        public DataTable dtTurno;
        public DateTime dtfechaSeleccionada;
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // On first load the summary starts hidden and the agenda is fetched; when the
                // provider code is not 0, TraerDiasAgenda overwrites the null just stored in
                // Session["dtTurnos"].
                if (!IsPostBack)
                {
                    OcultarResultados();
                    Session["dtTurnos"] = dtTurno;
                    TraerDiasAgenda(Calendario.TodaysDate.Date);
                }
                else
                {
                    // Postbacks reuse the stored agenda instead of querying again, so it is not
                    // refreshed until the page loads fresh.
                    dtTurno = (DataTable)Session["dtTurnos"];
                }
                // The hours grid is rebound on every request, first load and postback alike.
                CargarGrillaHorarios();

            }
            catch (Exception)
            {

                throw;
            }
        }

        protected void Calendario_VisibleMonthChanged(object sender, MonthChangedEventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Counts the selected day's appointments into cancelled, free and taken, then shows the
        /// summary; provider code 0 or an empty result hides it.
        /// </summary>
        protected void Calendario_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                int tomados;
                int cancelados = 0;
                int disponibles = 0;
                bool bAgendaVacia = true;

                if (int.Parse(((Usuarios)Session["objUsuario"]).Prestador) != 0)
                {

                    // The picked date is also copied to Session["FechaSeleccionada"].
                    dtfechaSeleccionada = Calendario.SelectedDate;

                    Session["FechaSeleccionada"] = dtfechaSeleccionada;

                    Negocio.PrestadoresBLL oPrestador = new Negocio.PrestadoresBLL();


                    DataTable dtDiarioTurnos = null;
                    Entidad.Servicios servicio = (Entidad.Servicios)Session["Servicio"];
                    // Establecimiento 1 with a service named CETES, compared trimmed and
                    // upper-cased, uses a separate query; every other case uses the common one.
                    if (servicio.Establecimiento == 1)
                    {
                        if (servicio.Nombre.Trim().ToUpper() == "CETES")
                        {

                            dtDiarioTurnos = oPrestador.dtTraerDiarioDeTurnosCetes(((Conexion)(Session["objConexion"])).Cadena,
                                                int.Parse(((Usuarios)Session["objUsuario"]).Prestador), dtfechaSeleccionada);
                        }
                        else
                        {
                            dtDiarioTurnos = oPrestador.dtTraerDiarioDeTurnos(((Conexion)(Session["objConexion"])).Cadena,
                                                int.Parse(((Usuarios)Session["objUsuario"]).Prestador), dtfechaSeleccionada);

                        }
                    }
                    else
                    {
                        dtDiarioTurnos = oPrestador.dtTraerDiarioDeTurnos(((Conexion)(Session["objConexion"])).Cadena,
                                           int.Parse(((Usuarios)Session["objUsuario"]).Prestador), dtfechaSeleccionada);
                    }

                    if (dtDiarioTurnos.Rows.Count != 0)
                    {
                        foreach (DataRow drTurno in dtDiarioTurnos.Rows)
                        {
                            // Only rows whose Fecha equals the selected date are counted as
                            // cancelled or free.
                            if (dtfechaSeleccionada == DateTime.Parse(drTurno["Fecha"].ToString()))
                            {
                                // The empty-text check comes first because a DBNull Cancelado
                                // prints as empty and cannot be cast to bool.
                                if (!string.IsNullOrEmpty(drTurno["Cancelado"].ToString()))
                                {
                                    if ((bool)drTurno["Cancelado"])
                                    {
                                        cancelados++;
                                    }
                                }

                                // A row with a blank Paciente counts as free; a cancelled row
                                // without a patient counts in both totals.
                                if (drTurno["Paciente"].ToString().Trim() == String.Empty)
                                {
                                    disponibles++;
                                }
                            }
                        }
                        // Taken is what remains of all rows: 10 rows with 2 cancelled and 3 free
                        // give 5 taken.
                        tomados = dtDiarioTurnos.Rows.Count - cancelados - disponibles;
                        lblTCancelados.Text = cancelados.ToString();
                        lblTTomados.Text = tomados.ToString();
                        lblTGenerados.Text = dtDiarioTurnos.Rows.Count.ToString();
                        lblTDisponibles.Text = disponibles.ToString();
                        lblTituloResumen.Text = "Resúmen del día " + dtfechaSeleccionada.ToShortDateString();

                        bAgendaVacia = false;
                    }
                    else
                    {
                        bAgendaVacia = true;
                    }


                }
                if (bAgendaVacia)
                {
                    OcultarResultados();
                }
                else
                {
                    MostrarResultados();
                }

            }
            catch (Exception)
            {

                throw;
            }
        }


        /// <summary>
        /// Runs once per day cell while the calendar renders, after Page_Load has set dtTurno. Each
        /// cell scans every agenda row and is shaded light blue when a row for that date has more
        /// than 0 Libres.
        /// </summary>
        protected void Calendario_DayRender(object sender, DayRenderEventArgs e)
        {
            try
            {
                if (int.Parse(((Usuarios)Session["objUsuario"]).Prestador) != 0 && dtTurno != null)
                {

                    foreach (DataRow data in dtTurno.Rows)
                    {
                        DateTime fechaTurno = DateTime.Parse(data["Fecha"].ToString());

                        int turnosLibres = int.Parse(data["Libres"].ToString());


                        if (e.Day.Date == fechaTurno && turnosLibres > 0)
                        {

                            // Agrega un CSS Manual ya que en la creación dinámica por algún motivo no lo está tomando, 
                            e.Cell.BackColor = System.Drawing.Color.LightBlue;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void OcultarResultados()
        {
            try
            {
                divResumen.Visible = false;
            }
            catch (Exception)
            {

                throw;
            }
        }
        private void MostrarResultados()
        {
            try
            {
                divResumen.Visible = true;
            }
            catch (Exception)
            {

                throw;
            }
        }


        /// <summary>
        /// Binds the provider's hours to the grid; unlike the agenda, this query does not check for
        /// provider code 0.
        /// </summary>
        private void CargarGrillaHorarios()
        {
            PrestadoresBLL buscar = new PrestadoresBLL();
            try
            {
                grvHorarioPrestador.DataSource = buscar.TraeHorariosPrestador(((Conexion)(Session["objConexion"])).Cadena, int.Parse(((Usuarios)Session["objUsuario"]).Prestador));
                grvHorarioPrestador.DataBind();

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                buscar = null;
            }
        }
        /// <summary>
        /// Fetches the provider's agenda and stores it in both the field and the session;
        /// Convert.ToInt32 turns a missing Session["Mutual"] into 0.
        /// </summary>
        private void TraerDiasAgenda(DateTime? dtmFechaSeleccionada)
        {
            TurnosBLL buscar = new TurnosBLL();
            try
            {

                if (int.Parse(((Usuarios)Session["objUsuario"]).Prestador) != 0)
                {

                    dtTurno = buscar.TraerAgenda(((Conexion)(Session["objConexion"])).Cadena, int.Parse(((Usuarios)Session["objUsuario"]).Prestador),
                                                            0, null, Convert.ToInt32(Session["Mutual"]));
                    Session["dtTurnos"] = dtTurno;
                }


            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                buscar = null;
            }
        }



        protected void btnReservarTurno_Click(object sender, EventArgs e)
        {
            // The Redireccionar call is registered through ScriptManager so it can also reach the
            // browser on a partial postback.
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "Redireccion", "Redireccionar('frmPrestadorDiarioTurnos.aspx');", true);
        }

    }
}
