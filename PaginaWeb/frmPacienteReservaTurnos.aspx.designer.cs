namespace PaginaWeb
{
    public partial class frmPacienteReservaTurnos
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblSubTitulo;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label lblMedico;
        protected global::System.Web.UI.WebControls.Label lblEspecialidadEstudio;
        protected global::System.Web.UI.WebControls.DropDownList cmbTipoTurno;
        protected global::System.Web.UI.WebControls.DropDownList cmbPrestadores;
        protected global::System.Web.UI.WebControls.DropDownList cmbEstudio;
        protected global::System.Web.UI.WebControls.DropDownList cmbEspecialidad;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMensaje;
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divSubtituloPrestador;
        protected global::System.Web.UI.WebControls.Label lbSubtitulo;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divGrilla;
        protected global::System.Web.UI.WebControls.Label lblTituloGrilla;
        protected global::System.Web.UI.WebControls.GridView grvHorarioPrestador;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divCalendario;
        protected global::System.Web.UI.WebControls.Calendar Calendario;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divHorarios;
        protected global::System.Web.UI.WebControls.Label lblTituloHorarios;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.RadioButtonList lstOpHorarios;
        protected global::System.Web.UI.WebControls.Button btnReservarTurno;
        protected global::System.Web.UI.WebControls.Label blbMensajeTurno;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divReferencias;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Image Image2;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMailOftalmologia;
        protected global::System.Web.UI.WebControls.Label lbError;
    }
}
