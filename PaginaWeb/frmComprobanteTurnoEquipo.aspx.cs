/*
 * Study-appointment receipt: reuses frmComprobanteTurno.MostrarTurno for the shared labels, then
 * shows the returned turno's study name and preparation text.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PaginaWeb
{
public partial class frmComprobanteTurnoEquipo : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Session["objUsuarioB"] = true;

        Entidad.Turnos objTurno = frmComprobanteTurno.MostrarTurno(Session, lblFecha, lblHora, lblPrestador, lblEspecialidad, lblPaciente);
        lblEstudio.Text = objTurno.Estudio.Nombre;
        lblPreparacion.Text = objTurno.Estudio.Preparacion;
    }
}
}
