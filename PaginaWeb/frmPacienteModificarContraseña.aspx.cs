/*
 * Page where a logged-in patient sets a new numeric password. The save handler checks that both
 * boxes match and that the text parses as an Int32, then updates the password by the patient's HC
 * from Session["objPaciente"] and reports the outcome in lblMensaje; both boxes are emptied
 * afterwards whenever nothing throws.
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
    public partial class frmPacienteModificarContraseña : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request so a message from the previous save is not shown again.
            lblMensaje.Text = "";
        }
        protected void btnGuardar_Click(object sender, EventArgs e)
        {
            bool band;
            PacientesBLL objPacBLL = new PacientesBLL();
            Pacientes objPaciente = (Pacientes)Session["objPaciente"];
            try
            {
                if (txtNuevaContraseña.Text != txtNuevaContraseñaConfirma.Text)
                {
                    lblMensaje.Text = "No pudo realizarse el cambio de contraseña.";
                }
                else
                {
                    // For example "0042" and "-7" pass, while "12a", an empty box or "9999999999",
                    // which overflows Int32, get the numeric message.
                    if (isInt32(txtNuevaContraseña.Text) == true)
                    {
                        band = objPacBLL.blnModificarPassword(((Conexion)Session["objConexion"]).Cadena, int.Parse(objPaciente.Hc.ToString()), txtNuevaContraseña.Text);
                        if (band == true)
                        {
                            lblMensaje.Text = "La contraseña se modifico con exito.";
                        }
                        else
                        {
                            lblMensaje.Text = "No pudo realizarse el cambio de contraseña.";
                        }
                    }
                    else
                    {
                        lblMensaje.Text = "La contraseña debe ser numerica.";
                    }
                }
                limpiar();
            }
            catch (Exception)
            {
                throw;
            }
        }
        private void limpiar()
        {
            txtNuevaContraseña.Text = "";
            txtNuevaContraseñaConfirma.Text = "";
        }

        /// <summary>
        /// Returns whether int.Parse succeeds; any exception, including one for null or overflow,
        /// yields false.
        /// </summary>
        public bool isInt32(string num)
        {
            try
            {
                int.Parse(num);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
