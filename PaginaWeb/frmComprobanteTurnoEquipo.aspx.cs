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
        // el comprobante es del paciente que ingreso; sin ingreso se vuelve al login
        Entidad.Usuarios objU = (Entidad.Usuarios)Session["objUsuario"];
        if (objU == null || !objU.Logueado || objU.Tipo != "Paciente")
            Response.Redirect("frmLogin.aspx");

        Session["objUsuarioB"] = true;

        Entidad.Turnos objTurno = frmComprobanteTurno.MostrarTurno(Session, lblFecha, lblHora, lblPrestador, lblEspecialidad, lblPaciente);
        lblEstudio.Text = objTurno.Estudio.Nombre;
        lblPreparacion.Text = objTurno.Estudio.Preparacion;
    }
}
}
