<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Register.aspx.cs" Inherits="PaginaWeb.Account.Register" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Crear una cuenta</title>
</head>
<body>
    <form runat="server">
        <h2>Crear una cuenta</h2>
        <asp:CreateUserWizard ID="RegisterUser" runat="server" EnableViewState="false" OnCreatedUser="RegisterUser_CreatedUser"
            UserNameLabelText="Usuario:" PasswordLabelText="Contraseña:" ConfirmPasswordLabelText="Repita la contraseña:"
            EmailLabelText="E-mail:" CreateUserButtonText="Crear usuario"
            ConfirmPasswordCompareErrorMessage="Las contraseñas no coinciden.">
            <WizardSteps>
                <asp:CreateUserWizardStep ID="RegisterUserWizardStep" runat="server" Title="" />
                <asp:CompleteWizardStep runat="server" />
            </WizardSteps>
        </asp:CreateUserWizard>
    </form>
</body>
</html>
