/*
 * Registers a new user through the CreateUserWizard, then signs them in with a forms
 * authentication cookie and redirects them onward. A ReturnUrl query value becomes the wizard's
 * destination only when it resolves to this site's host. VueltaDeEsteSitio is public static so
 * other pages can apply the same check.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PaginaWeb.Account
{
    public partial class Register : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (VueltaDeEsteSitio(Request))
                RegisterUser.ContinueDestinationPageUrl = Request.QueryString["ReturnUrl"];
        }

        // Solo se vuelve a una direccion de este sitio; lo usa tambien Login.aspx al ingresar
        public static bool VueltaDeEsteSitio(HttpRequest request)
        {
            Uri uriVuelta;
            // ReturnUrl is resolved against the current request URL, so a relative path such as
            // "/Turnos.aspx" keeps this host and passes, while an absolute URL naming another host
            // fails.
            return Uri.TryCreate(request.Url, request.QueryString["ReturnUrl"], out uriVuelta) && uriVuelta.Host == request.Url.Host;
        }

        protected void RegisterUser_CreatedUser(object sender, EventArgs e)
        {
            FormsAuthentication.SetAuthCookie(RegisterUser.UserName, false /* createPersistentCookie */);

            string continueUrl = RegisterUser.ContinueDestinationPageUrl;
            if (String.IsNullOrEmpty(continueUrl))
            {
                // An empty destination, as when ReturnUrl did not pass the check, falls back to
                // the application root.
                continueUrl = "~/";
            }
            Response.Redirect(continueUrl);
        }
    }
}
