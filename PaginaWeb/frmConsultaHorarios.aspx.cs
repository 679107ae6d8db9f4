/*
 * Page that lets the user pick a specialty from a drop-down and lists the matching provider
 * schedules in a grid. The first request fills the drop-down; a selection change parses the chosen
 * code, keeps it in session and binds the grid. The connection string comes from the Conexion
 * object in session, which must be set before the page loads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Negocio;
using Entidad;

namespace PaginaWeb
{
    public partial class frmConsultaHorarios : System.Web.UI.Page
    {
        #region "Variables"

        public string strCadenaConexion;
        public int intEspecialidad;

        #endregion
      
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                // The field is rebuilt on each request, so it is round-tripped through session; on
                // first load it holds 0.
                Session["intEspecialidad"] = intEspecialidad;
                CargarComboEspecialidad();
                
            }
            else
            {
                intEspecialidad = (int)Session["intEspecialidad"];
            }
        }
        #region "Metodos"

        private void CargarComboEspecialidad()
        {
            try
            {
                EspecialidadesBLL objEspecialidadesBLL = new EspecialidadesBLL();

                cmbEspecialidad.DataSource = objEspecialidadesBLL.TraerEspecialidades(((Conexion)Session["objConexion"]).Cadena, 0);
                cmbEspecialidad.DataTextField = "Nombre";
                cmbEspecialidad.DataValueField = "Codigo";
                cmbEspecialidad.DataBind();
                // Blank entry at index 0 so no specialty starts selected; the change handler skips
                // it.
                cmbEspecialidad.Items.Insert(0, "");
                cmbEspecialidad.SelectedIndex = 0;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region "Eventos"
        protected void cmbEspecialidad_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbEspecialidad.SelectedIndex != 0)
                {
                  
                   // The value is the Codigo column bound above.
                   intEspecialidad =  int.Parse(cmbEspecialidad.SelectedItem.Value);
                    Session["intEspecialidad"] = intEspecialidad;
                    grvHorarios.DataSource = new PrestadoresTurnosBLL().Traer(((Conexion)Session["objConexion"]).Cadena, intEspecialidad);
                    grvHorarios.DataBind();
                }
                else
                {
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        #endregion


    }
}
