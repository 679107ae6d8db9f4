using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PaginaWeb
{
public partial class frmPrestadorDiarioTurnos : System.Web.UI.Page
{
    /// <summary>
    /// Depends on Session["FechaSeleccionada"] being set by the agenda page; if it is missing,
    /// unboxing to DateTime throws.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //turnos del prestador conectado en el dia elegido en la agenda
        grvDiario.DataSource = new Negocio.PrestadoresBLL().dtTraerDiarioDeTurnos(((Entidad.Conexion)Session["objConexion"]).Cadena,
            int.Parse(((Entidad.Usuarios)Session["objUsuario"]).Prestador), (DateTime)Session["FechaSeleccionada"]);
        grvDiario.DataBind();
    }
}
}
