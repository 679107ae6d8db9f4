namespace PaginaWeb {
    
    
    public partial class frmPrestadorDiarioTurnos {
    }
}
