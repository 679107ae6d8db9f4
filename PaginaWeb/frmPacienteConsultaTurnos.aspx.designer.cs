namespace PaginaWeb
{
    public partial class frmPacienteConsultaTurnos
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblSubtitulo;
        protected global::System.Web.UI.WebControls.Label lblMensajeSeleccion;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divGrilla;
        protected global::System.Web.UI.WebControls.GridView grvTurnos;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMensaje;
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOculto;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divBotones;
        protected global::System.Web.UI.WebControls.Button btnImprimir;
        protected global::System.Web.UI.WebControls.Button btnCancelar;
        protected global::System.Web.UI.WebControls.Label lblTituloHistorico;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divGrillaHistorico;
        protected global::System.Web.UI.WebControls.GridView grvHistoricoTurnos;
    }
}
