namespace PaginaWeb
{
    public partial class frmPrestadorConsultarAgenda
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;

        protected global::System.Web.UI.WebControls.Label lblTituloGrilla;

        protected global::System.Web.UI.WebControls.GridView grvHorarioPrestador;

        protected global::System.Web.UI.WebControls.Calendar Calendario;

        protected global::System.Web.UI.UpdatePanel UpdatePanel3;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divResumen;

        protected global::System.Web.UI.WebControls.Label lblTituloResumen;

        protected global::System.Web.UI.WebControls.Label Label10;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label lblTTomados;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.Label lblTDisponibles;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.Label lblTCancelados;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::System.Web.UI.WebControls.Label lblTGenerados;

        protected global::System.Web.UI.WebControls.Button btnImprimirDiario;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divReferencias;

        protected global::System.Web.UI.WebControls.Label Label5;

        protected global::System.Web.UI.WebControls.Label Label76;

        protected global::System.Web.UI.WebControls.Image Image1;

        protected global::System.Web.UI.WebControls.Label Label7;

        protected global::System.Web.UI.WebControls.Image Image2;

        protected global::System.Web.UI.WebControls.Label Label8;
    }
}
