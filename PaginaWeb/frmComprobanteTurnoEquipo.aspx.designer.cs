namespace PaginaWeb {
    
    
    public partial class frmComprobanteTurnoEquipo {
        protected global::System.Web.UI.WebControls.Label lblFecha;
        protected global::System.Web.UI.WebControls.Label lblHora;
        protected global::System.Web.UI.WebControls.Label lblPrestador;
        protected global::System.Web.UI.WebControls.Label lblEspecialidad;
        protected global::System.Web.UI.WebControls.Label lblPaciente;
        protected global::System.Web.UI.WebControls.Label lblEstudio;
        protected global::System.Web.UI.WebControls.Label lblPreparacion;
    }
}
