using System;
using System.Web;
using System.Web.Security;

namespace PaginaWeb.Account
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Encoded so that '&' or '?' inside the return address stays within the one parameter.
            RegisterHyperLink.NavigateUrl = "Register.aspx?ReturnUrl=" + HttpUtility.UrlEncode(Request.QueryString["ReturnUrl"]);
        }

        /// <summary>
        /// Redirects only when ReturnUrl fails the same-host check. Otherwise the login control
        /// goes on to its own destination.
        /// </summary>
        protected void LoginUser_LoggedIn(object sender, EventArgs e)
        {
            // como al registrarse, solo se vuelve a una direccion de este sitio
            if (!Register.VueltaDeEsteSitio(Request))
                Response.Redirect(FormsAuthentication.DefaultUrl);
        }
    }
}
