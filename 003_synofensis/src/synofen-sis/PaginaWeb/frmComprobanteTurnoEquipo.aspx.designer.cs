namespace PaginaWeb {
    
    
    public partial class frmComprobanteTurnoEquipo {
    }
}
