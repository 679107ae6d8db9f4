namespace PaginaWeb
{
    public partial class frmConsultaHorarios
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.DropDownList cmbEspecialidad;
        protected global::System.Web.UI.WebControls.GridView grvHorarios;
    }
}
