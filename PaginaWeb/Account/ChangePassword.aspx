<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangePassword.aspx.cs" Inherits="PaginaWeb.Account.ChangePassword" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Cambiar contraseña</title>
</head>
<body>
    <form runat="server">
        <h2>Cambiar contraseña</h2>
        <asp:ChangePassword ID="ChangeUserPassword" runat="server" EnableViewState="false" ChangePasswordTitleText=""
            SuccessPageUrl="~/Account/ChangePasswordSuccess.aspx" PasswordLabelText="Contraseña actual:"
            NewPasswordLabelText="Nueva contraseña:" ConfirmNewPasswordLabelText="Repita la nueva contraseña:"
            ChangePasswordButtonText="Cambiar contraseña" CancelButtonText="Cancelar"
            ChangePasswordFailureText="Contraseña incorrecta o nueva contraseña no válida."
            SuccessTitleText="Su contraseña se cambió." ContinueButtonText="Continuar"
            ContinueDestinationPageUrl="~/Account/ChangePasswordSuccess.aspx" />
        <%-- Mono no usa SuccessPageUrl: muestra el aviso de exito y Continuar lleva a la misma pagina --%>
    </form>
</body>
</html>
