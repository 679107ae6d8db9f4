namespace PaginaWeb {
    
    
    public partial class frmComprobanteTurno {
        
        /// <summary>
        /// Head1 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        
        /// <summary>
        /// Head2 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head2;
        
        protected global::System.Web.UI.WebControls.Label lblFecha;
        protected global::System.Web.UI.WebControls.Label lblHora;
        protected global::System.Web.UI.WebControls.Label lblPrestador;
        protected global::System.Web.UI.WebControls.Label lblEspecialidad;
        protected global::System.Web.UI.WebControls.Label lblPaciente;
    }
}
