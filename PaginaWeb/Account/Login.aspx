<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="PaginaWeb.Account.Login" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Iniciar sesión</title>
</head>
<body>
    <form runat="server">
        <h2>Iniciar sesión</h2>
        <p>
            Ingrese su usuario y contraseña.
            <asp:HyperLink ID="RegisterHyperLink" runat="server" EnableViewState="false">Regístrese</asp:HyperLink> si no tiene una cuenta.
        </p>
        <asp:Login ID="LoginUser" runat="server" EnableViewState="false" OnLoggedIn="LoginUser_LoggedIn" TitleText="" UserNameLabelText="Usuario:"
            PasswordLabelText="Contraseña:" RememberMeText="Recordarme" LoginButtonText="Ingresar"
            FailureText="Usuario o contraseña incorrectos. Intente nuevamente." />
    </form>
</body>
</html>
