namespace PaginaWeb.Account {
    
    
    public partial class Register {
        
        /// <summary>
        /// RegisterUser control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.CreateUserWizard RegisterUser;
        
        /// <summary>
        /// RegisterUserWizardStep control.
        /// </summary>
        /// <remarks>
        /// Campo autogenerado.
        /// Para modificarlo, mueva la declaración del campo del archivo del diseñador a la clase de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.CreateUserWizardStep RegisterUserWizardStep;
    }
}
