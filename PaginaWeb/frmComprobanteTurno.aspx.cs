/*
 * Shows the receipt for the patient's booked turno: date, time, provider, specialty and patient
 * name. MostrarTurno does the work and is public static, so the study receipt page can fill its
 * own labels the same way and reuse the returned turno.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PaginaWeb
{
public partial class frmComprobanteTurno : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Session["objUsuarioB"] = true;

        MostrarTurno(Session, lblFecha, lblHora, lblPrestador, lblEspecialidad, lblPaciente);
    }

    // Muestra los datos del turno de Session["Turno"]; lo usa tambien el comprobante de estudios
    public static Entidad.Turnos MostrarTurno(System.Web.SessionState.HttpSessionState sesion, Label lblFecha, Label lblHora,
        Label lblPrestador, Label lblEspecialidad, Label lblPaciente)
    {
        // el comprobante es del paciente que ingreso; sin ingreso se vuelve al login
        Entidad.Usuarios objU = (Entidad.Usuarios)sesion["objUsuario"];
        // A missing user, a user who is not logged in, or one whose type is not Paciente is sent
        // to frmLogin.aspx; Response.Redirect ends the request there, so the lookups below run
        // only for a patient.
        if (objU == null || !objU.Logueado || objU.Tipo != "Paciente")
            HttpContext.Current.Response.Redirect("frmLogin.aspx");

        string strCadena = ((Entidad.Conexion)sesion["objConexion"]).Cadena;
        // Each lookup takes row [0], so Session["Turno"] must hold an int turno code that has at
        // least one matching row.
        Entidad.Turnos objTurno = new Negocio.TurnosBLL().TraerTurnosCompletoPaciente(strCadena, (int)sesion["Turno"])[0];
        Entidad.Prestadores objPrestador = new Negocio.PrestadoresBLL().Traer(strCadena, objTurno.Prestador)[0];
        Entidad.Pacientes objPaciente = (Entidad.Pacientes)sesion["objPaciente"];

        lblFecha.Text = objTurno.Fecha.ToShortDateString();
        // HH gives 24-hour time, for example 14:05.
        lblHora.Text = objTurno.Hora.ToString("HH:mm");
        lblPrestador.Text = objPrestador.Nombre;
        lblEspecialidad.Text = new Negocio.EspecialidadesBLL().TraerEspecialidades(strCadena, objPrestador.Especialidad)[0].Nombre;
        lblPaciente.Text = objPaciente.Apellido + ", " + objPaciente.Nombre;
        return objTurno;
    }
}
}
