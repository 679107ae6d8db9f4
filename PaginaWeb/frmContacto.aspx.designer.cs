namespace PaginaWeb
{
    public partial class frmContacto
    {
        protected global::System.Web.UI.WebControls.Label lblSubtitulo;
        protected global::System.Web.UI.WebControls.Label lblTelefonoTitulo;
        protected global::System.Web.UI.WebControls.Label lblTelefono;
        protected global::System.Web.UI.WebControls.Label lblMailTitulo;
        protected global::System.Web.UI.WebControls.HyperLink hlMail;
    }
}
