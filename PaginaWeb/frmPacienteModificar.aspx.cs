/*
 * Lets a user edit the address, phone, email, civil status, occupation and religion of the patient
 * held in Session["objPaciente"], while name, sex and health-insurance data are only displayed. On
 * the first load Page_Load fills the religion, civil status, occupation and province lists, and
 * CargarDatosPaciente then selects the patient's saved values, rebuilding the localidad and barrio
 * lists in that order. The province and localidad change handlers keep this three-level cascade
 * consistent by reloading or clearing the lists beneath them. btnGrabar_Click writes the controls
 * back onto the session object and saves it through PacientesBLL.ModificarPaciente, using the
 * connection string from Session["objConexion"].
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PaginaWeb
{
public partial class frmPacienteModificar : System.Web.UI.Page
{
    /// <summary>
    /// The lists are bound before CargarDatosPaciente runs because selecting a saved value needs
    /// its item to already exist in the list.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request: rebinding on a postback would replace the lists and lose
        // the user's choices before btnGrabar_Click reads them.
        if (!IsPostBack)
        {
            ////pasa el objeto de Session["ObjConexion"]
            string strCadena = ((Entidad.Conexion)Session["objConexion"]).Cadena;

            //Inicio Métodos Combos

            CargarComboReligiones(strCadena);

            CargarComboEstadoCivil(strCadena);

            CargarComboOcupacion(strCadena);

            CargarComboProvincia(strCadena);

            //Fin Métodos Combos

            CargarDatosPaciente(strCadena);
        }
    }


    //Eventos
    protected void cmbProvincia_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // A blank province clears both lower lists. Otherwise the localidades are reloaded and
            // the barrios emptied, since the old barrios belong to a localidad of the previous
            // province.
            if (cmbProvincia.SelectedValue != "")
            {
                int intProvincia = int.Parse(cmbProvincia.SelectedValue);
//pasa el objeto de Session["ObjConexion"]
                CargarComboLocalidad(((Entidad.Conexion)Session["objConexion"]).Cadena, intProvincia);
                cmbBarrio.Items.Clear();
            }
            else
            {
                cmbLocalidad.Items.Clear();
                cmbBarrio.Items.Clear();
            }
        }
        catch (Exception)
        {

            throw;
        }
    }

    /// <summary>
    /// Copies the editable controls onto the patient object from Session and saves it. Name, sex
    /// and mutual fields are not touched, so they keep their session values.
    /// </summary>
    protected void btnGrabar_Click(object sender, EventArgs e)
    {
        //Instancia al objeto de Negocio
        Negocio.PacientesBLL objNeg = new Negocio.PacientesBLL();
        //Instancia del objeto Paciente
        Entidad.Pacientes objPaciente = (Entidad.Pacientes)Session["objPaciente"];
        try
        {
            // TextBox.Text gives an empty string, not null, for an empty box, and that is what
            // gets stored.
            objPaciente.Calle = txtCalle.Text;
            objPaciente.Numero = txtNumero.Text;
            objPaciente.Piso = txtPiso.Text;
            objPaciente.Dpto = txtDepartamento.Text;
            objPaciente.CP = txtCP.Text;
            // The blank first item of each list has the value "", which is stored as null; any
            // other value is a bound Codigo and is parsed as an int.
            if (cmbLocalidad.SelectedValue == "")
            {
                objPaciente.Localidad = null;
            }
            else
            {
                objPaciente.Localidad = int.Parse(cmbLocalidad.SelectedValue);
            }
            if (cmbProvincia.SelectedValue == "")
            {
                objPaciente.Provincia = null;
            }
            else
            {
                objPaciente.Provincia = int.Parse(cmbProvincia.SelectedValue);
            }

            // Index 0 is either the blank item or the "--Sin Barrios--" placeholder, whose value
            // equals its text and would fail int.Parse. A cleared list has index -1 and value "",
            // so it also ends up null.
            if (cmbBarrio.SelectedIndex == 0 || cmbBarrio.SelectedValue == "")
            {
                objPaciente.Barrio = null;
            }
            else
            {
                objPaciente.Barrio = int.Parse(cmbBarrio.SelectedValue);
            }

            objPaciente.Teléfono = txtTelefono.Text;
            objPaciente.Celular = txtCelular.Text;
            if (cmbEstadoCivil.SelectedValue == "")
            {
                objPaciente.EstadoCivil = null;
            }
            else
            {
                objPaciente.EstadoCivil = int.Parse(cmbEstadoCivil.SelectedValue);
            }
            if (cmbOcupacion.SelectedValue == "")
            {
                objPaciente.Ocupacion = null;
            }
            else
            {
                objPaciente.Ocupacion = int.Parse(cmbOcupacion.SelectedValue);
            }
            objPaciente.Email = txtEmail.Text;
            if (cmbReligion.SelectedValue == "")
            {
                objPaciente.Religión = null;
            }
            else
            {
                objPaciente.Religión = int.Parse(cmbReligion.SelectedValue);
            }
            //pasa el objeto de Session["ObjConexion"]
            if (objNeg.ModificarPaciente(((Entidad.Conexion)Session["objConexion"]).Cadena, objPaciente))
            {
                // Session["objPaciente"] is replaced here and again after this if/else, so it
                // holds the edited values even when ModificarPaciente returns false.
                lblMensaje.Visible = true;
                lblMensaje.Text = "Se grabo con exito";
                Session["objPaciente"] = objPaciente;
            }
            else
            {
                lblMensaje.Visible = true;
                lblMensaje.Text = "error al grabar los datos";
            }
            ///Actualiza los datos del usuario//
            Session["objPaciente"] = objPaciente;
        }
        catch (Exception)
        {

            throw;
        }
        finally
        {
            //Fin del Objeto Pacientes y del Paciente
            objNeg = null;
            objPaciente = null;
        }
    }

    //Métodos

    public void CargarComboReligiones(string strCadena)
    {
        Negocio.ReligionesBLL objreligiones = new Negocio.ReligionesBLL();
        try
        {
            //Cargar Combo de Religiones
            cmbReligion.DataSource = objreligiones.TraerReligion(strCadena);
            cmbReligion.DataTextField = "Nombre";
            cmbReligion.DataValueField = "Codigo";
            cmbReligion.DataBind();
            // The blank first item has the value "", which btnGrabar_Click saves as null. The
            // civil status, occupation, province and localidad lists follow the same pattern.
            cmbReligion.Items.Insert(0, "");
            cmbReligion.SelectedIndex = 0;
        }
        catch (Exception)
        {
            throw;
        }
        finally
        {
            objreligiones = null;
        }
    }

    public void CargarComboEstadoCivil(string strCadena)
    {
        Negocio.EstadoCivilBLL objEstado = new Negocio.EstadoCivilBLL();
        //Cargar Combo de Estado Civil
        try
        {
            cmbEstadoCivil.DataSource = objEstado.Traer(strCadena);
            cmbEstadoCivil.DataTextField = "Nombre";
            cmbEstadoCivil.DataValueField = "Codigo";
            cmbEstadoCivil.DataBind();
            cmbEstadoCivil.Items.Insert(0, "");
            cmbEstadoCivil.SelectedIndex = 0;
        }
        catch (Exception)
        {
            throw;
        }
        
    }

    public void CargarComboOcupacion(string strCadena)
    {
        Negocio.OcupacioneBLL objOcupacion = new Negocio.OcupacioneBLL();
        try
        {
            //Cargar Combo de Ocupacion
            cmbOcupacion.DataSource = objOcupacion.Traer(strCadena);
            cmbOcupacion.DataTextField = "Nombre";
            cmbOcupacion.DataValueField = "Codigo";
            cmbOcupacion.DataBind();
            cmbOcupacion.Items.Insert(0, "");
            cmbOcupacion.SelectedIndex = 0;
        }
        catch (Exception)
        {
            throw;
        }
        
    }

    public void CargarComboProvincia(string strCadena)
    {
        Negocio.ProvinciaBLL objProvincia = new Negocio.ProvinciaBLL();
        //Cargar Combo de Provincia
        try
        {
            cmbProvincia.DataSource = objProvincia.Traer(strCadena);
            cmbProvincia.DataTextField = "Nombre";
            cmbProvincia.DataValueField = "Codigo";
            cmbProvincia.DataBind();
            cmbProvincia.Items.Insert(0, "");
            cmbProvincia.SelectedIndex = 0;
        }
        catch (Exception)
        {
            throw;
        }
        
    }

    public void CargarComboBarrios(string strCadena, int intLocalidad)
    {
        Negocio.BarrioBLL objBarrio = new Negocio.BarrioBLL();
        //Cargar Combo de Barrios
        try
        {
            cmbBarrio.DataSource = objBarrio.Traer(strCadena, intLocalidad);
            cmbBarrio.DataTextField = "Nombre";
            cmbBarrio.DataValueField = "Codigo";
            cmbBarrio.DataBind();
            // DataBind leaves zero items when the localidad has no barrios. In that case a "--Sin
            // Barrios--" placeholder is shown instead of the blank item.
            if (cmbBarrio.Items.Count != 0)
            {
                cmbBarrio.Items.Insert(0, "");
                cmbBarrio.SelectedIndex = 0;
            }
            else
            {
                cmbBarrio.Items.Insert(0, "--Sin Barrios--");
                cmbBarrio.SelectedIndex = 0;
            }
        }
        catch (Exception)
        {
            throw;
        }
        finally {
            objBarrio = null;
        }
    }

    public void CargarComboLocalidad(string strCadena, int intProvincia)
    {
        Negocio.LocalidadBLL objLocalidad = new Negocio.LocalidadBLL();
        //Cargar Combo de Localidad
        try
        {
            // Builds the list from cmbProvincia's current selection, not from intProvincia. Both
            // callers pass that same code, so the province item must already be selected before
            // the call.
            if (cmbProvincia.SelectedValue != "")
            {
                int CodigoProvincia = int.Parse(cmbProvincia.SelectedValue);
                cmbLocalidad.DataSource = objLocalidad.Traer(strCadena, CodigoProvincia);
                cmbLocalidad.DataTextField = "Nombre";
                cmbLocalidad.DataValueField = "Codigo";
                cmbLocalidad.DataBind();
                cmbLocalidad.Items.Insert(0, "");
                cmbLocalidad.SelectedIndex = 0;
            }
            else
            {
                cmbLocalidad.Items.Clear();
            }
        }
        catch (Exception)
        {
            throw;
        }
        finally {
            objLocalidad = null;
        }
    }

    protected void cmbLocalidad_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // A blank localidad leaves only the placeholder, which btnGrabar_Click saves as a null
            // barrio.
            if (cmbLocalidad.SelectedValue != "")
            {
                int intLocalidad = int.Parse(cmbLocalidad.SelectedValue);
                //pasa el objeto de Session["ObjConexion"]
                CargarComboBarrios(((Entidad.Conexion)Session["objConexion"]).Cadena, intLocalidad);
            }
            else
            {
                cmbBarrio.Items.Clear();
                cmbBarrio.Items.Insert(0, "--Sin Barrios--");
                cmbBarrio.SelectedIndex = 0;
            }
        }
        catch (Exception)
        {

            throw;
        }
    }

    /// <summary>
    /// Fills the controls from Session["objPaciente"]. It walks the province, localidad and barrio
    /// cascade, loading each lower list only after the level above it is selected.
    /// </summary>
    public void CargarDatosPaciente(string strCadena)
    {
        //Instancia del objeto Paciente
        Entidad.Pacientes objPaciente = (Entidad.Pacientes)Session["objPaciente"];
        try {

            lblNombrePaciente.Text = objPaciente.Nombre;
            lblApellido.Text = objPaciente.Apellido;

            txtCalle.Text = objPaciente.Calle;
            txtNumero.Text = objPaciente.Numero;
            txtPiso.Text = objPaciente.Piso;
            txtDepartamento.Text = objPaciente.Dpto;
            txtCP.Text = objPaciente.CP;
            // CodProvincia and CodLocalidad stay 0 unless a saved code is found. A patient without
            // a province gets no localidad or barrio list, and one without a localidad gets no
            // barrio list.
            int CodLocalidad = 0;
            int CodProvincia = 0;
            if (objPaciente.Provincia != null)
            {
                // Setting SelectedValue to a code that is not in the list makes the DropDownList
                // throw.
                cmbProvincia.SelectedValue = objPaciente.Provincia.ToString(); //Seleccion del Combo a partir del valor. NO PERMITE ASIGNAR NULLO
                CodProvincia = objPaciente.Provincia.Value;
            }
            if (CodProvincia != 0)
            {
                // The province item is selected just above because CargarComboLocalidad reads
                // cmbProvincia rather than its argument.
                CargarComboLocalidad(((Entidad.Conexion)Session["objConexion"]).Cadena, objPaciente.Provincia.Value);
                if (objPaciente.Localidad != null)
                {
                    cmbLocalidad.SelectedValue = objPaciente.Localidad.ToString(); //Seleccion del Combo a partir del valor. NO PERMITE ASIGNAR NULLO
                    CodLocalidad = objPaciente.Localidad.Value;
                }
            }

            if (CodLocalidad != 0)
            {
                CargarComboBarrios(((Entidad.Conexion)Session["objConexion"]).Cadena, objPaciente.Localidad.Value);
                if (objPaciente.Barrio != null)
                {
                    cmbBarrio.SelectedValue = objPaciente.Barrio.ToString(); //Seleccion del Combo a partir del valor. NO PERMITE ASIGNAR NULLO
                }
            }
            txtTelefono.Text = objPaciente.Teléfono;
            txtCelular.Text = objPaciente.Celular;

            // Any Sexo other than "M" shows FEMENINO.
            if (objPaciente.Sexo == "M")
            {
                lblSexo.Text = "MASCULINO";
            }
            else
            {
                lblSexo.Text = "FEMENINO";
            }

            // The text must match an item in the list; the blank first item matches an empty
            // string.
            cmbEstadoCivil.SelectedValue = objPaciente.EstadoCivil.ToString(); //Seleccion del Combo a partir del valor. NO PERMITE ASIGNAR NULLO

            cmbOcupacion.SelectedValue = objPaciente.Ocupacion.ToString(); //Seleccion del Combo a partir del valor. NO PERMITE ASIGNAR NULLO

            // Both labels are assigned again below from MutualAfiliado and MutualNombre, and those
            // later values are what the page shows.
            lblMutual.Text = objPaciente.Mutual;
            lblNroAfiliado.Text = objPaciente.NroAfiliado.ToString();
            txtEmail.Text = objPaciente.Email;

            cmbReligion.SelectedValue = objPaciente.Religión.ToString(); //Seleccion del Combo a partir del valor. NO PERMITE ASIGNAR NULLO

            lblNroAfiliado.Text = objPaciente.MutualAfiliado;
            lblMutual.Text = objPaciente.MutualNombre;

            // A MutualTipo of "0" shows Voluntario; every other value shows Obligatorio.
            if (objPaciente.MutualTipo == "0")
            {
                lblTipoAfiliado.Text = "Voluntario";
            }
            else
            {
                lblTipoAfiliado.Text = "Obligatorio";
            }
        }
        catch (Exception)
        {
            throw;
        }
        finally {

            //Fin del Objeto Pacientes y del Paciente
            objPaciente = null;
        }
    }

}
}
