/*
 * Master page that, on every request, shows in the header the name of whoever is logged in, read
 * from session. A stored patient appears as surname, comma, first name and is copied to a second
 * session key; a stored provider's name, checked afterwards, replaces it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Entidad;

namespace PaginaWeb.design
{
    public partial class mpPrincipal : System.Web.UI.MasterPage
    {  
        protected void Page_Load(object sender, EventArgs e)
        {
            // Reset first so a request with neither session object leaves the label empty and
            // hidden.
            lblNombre.Text = "";

            lblPrestadorConectado.Visible = false;

            if (this.Session["objPaciente"] != null)
            {
                this.Session["objUsuarioB"] = true;
                lblNombre.Text = ((Pacientes)this.Session["objPaciente"]).Apellido + ", " + ((Pacientes)this.Session["objPaciente"]).Nombre;
                lblPrestadorConectado.Visible = true;
                this.Session["objPacienteBis"] = this.Session["objPaciente"];
            }

            if (this.Session["objPrestador"] != null)
            {
                lblNombre.Text = ((Prestadores)this.Session["objPrestador"]).Nombre;
                lblPrestadorConectado.Visible = true;
            }
        }
    }
}
