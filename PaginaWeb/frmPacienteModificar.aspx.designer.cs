namespace PaginaWeb {
    
    
    public partial class frmPacienteModificar {
        
        /// <summary>
        /// ScriptManager1 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        
        /// <summary>
        /// UpdatePanel1 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        /// <summary>
        /// Label1 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label1;
        
        /// <summary>
        /// lblNombrePaciente control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblNombrePaciente;
        
        /// <summary>
        /// Label2 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label2;
        
        /// <summary>
        /// lblApellido control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblApellido;
        
        /// <summary>
        /// Label11 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label11;
        
        /// <summary>
        /// lblSexo control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblSexo;
        
        /// <summary>
        /// Label12 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label12;
        
        /// <summary>
        /// cmbEstadoCivil control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList cmbEstadoCivil;
        
        /// <summary>
        /// Label13 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label13;
        
        /// <summary>
        /// cmbOcupacion control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList cmbOcupacion;
        
        /// <summary>
        /// Label10 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label10;
        
        /// <summary>
        /// txtTelefono control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtTelefono;
        
        /// <summary>
        /// Label20 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label20;
        
        /// <summary>
        /// txtCelular control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtCelular;
        
        /// <summary>
        /// Label17 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label17;
        
        /// <summary>
        /// txtEmail control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        
        /// <summary>
        /// RegularExpressionValidator1 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        
        /// <summary>
        /// Label3 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label3;
        
        /// <summary>
        /// txtCalle control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtCalle;
        
        /// <summary>
        /// Label4 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label4;
        
        /// <summary>
        /// txtNumero control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtNumero;
        
        /// <summary>
        /// Label5 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label5;
        
        /// <summary>
        /// txtPiso control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtPiso;
        
        /// <summary>
        /// Label6 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label6;
        
        /// <summary>
        /// txtDepartamento control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtDepartamento;
        
        /// <summary>
        /// Label7 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label7;
        
        /// <summary>
        /// txtCP control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtCP;
        
        /// <summary>
        /// UpdatePanel2 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        
        /// <summary>
        /// Label8 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label8;
        
        /// <summary>
        /// cmbProvincia control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList cmbProvincia;
        
        /// <summary>
        /// Label9 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label9;
        
        /// <summary>
        /// cmbLocalidad control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList cmbLocalidad;
        
        /// <summary>
        /// Label19 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label19;
        
        /// <summary>
        /// cmbBarrio control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList cmbBarrio;
        
        /// <summary>
        /// Label14 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label14;
        
        /// <summary>
        /// lblMutual control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblMutual;
        
        /// <summary>
        /// Label15 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label15;
        
        /// <summary>
        /// lblNroAfiliado control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblNroAfiliado;
        
        /// <summary>
        /// Label16 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label16;
        
        /// <summary>
        /// lblTipoAfiliado control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblTipoAfiliado;
        
        /// <summary>
        /// Label18 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label18;
        
        /// <summary>
        /// cmbReligion control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList cmbReligion;
        
        /// <summary>
        /// btnGrabar control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnGrabar;
        
        /// <summary>
        /// UpdateProgress1 control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        
        /// <summary>
        /// lblMensaje control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblMensaje;
    }
}
