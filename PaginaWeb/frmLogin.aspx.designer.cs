namespace PaginaWeb
{
    public partial class frmLogin
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Label lblTitulo;

        protected global::System.Web.UI.WebControls.Label lblSubTitulo;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label lblUsuario;

        protected global::System.Web.UI.WebControls.TextBox txtDni;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected global::System.Web.UI.WebControls.Label lblContraseña;

        protected global::System.Web.UI.WebControls.TextBox txtContraseña;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        protected global::System.Web.UI.WebControls.Label lblMensaje;

        protected global::System.Web.UI.WebControls.Label LbCaptcha;

        protected global::System.Web.UI.WebControls.TextBox TxtCaptcha;

        protected global::MSCaptcha.CaptchaControl CaptchaControl1;

        protected global::System.Web.UI.WebControls.Button btnIngresar;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;

        protected global::System.Web.UI.WebControls.Label LbRespuesta;
    }
}
