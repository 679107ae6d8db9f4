namespace PaginaWeb {
    
    
    public partial class frmPrestadorDiarioTurnos {
        protected global::System.Web.UI.WebControls.GridView grvDiario;
    }
}
