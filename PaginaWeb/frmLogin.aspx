<%@ Page Title="Ingreso" Language="C#" MasterPageFile="~/design/mpPrincipal.Master" AutoEventWireup="true" CodeBehind="frmLogin.aspx.cs" Inherits="PaginaWeb.frmLogin" %>
<%@ Register Assembly="MSCaptcha" Namespace="MSCaptcha" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
    <h2><asp:Label ID="lblTitulo" runat="server" /></h2>
    <p><asp:Label ID="lblSubTitulo" runat="server" /></p>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <p>
                <asp:Label ID="lblUsuario" runat="server" AssociatedControlID="txtDni" />
                <asp:TextBox ID="txtDni" runat="server" OnTextChanged="txtDni_TextChanged" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtDni" ErrorMessage="Requerido" />
            </p>
            <p>
                <asp:Label ID="lblContraseña" runat="server" Text="Contraseña:" AssociatedControlID="txtContraseña" />
                <asp:TextBox ID="txtContraseña" runat="server" TextMode="Password" OnTextChanged="txtContraseña_TextChanged" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtContraseña" ErrorMessage="Requerido" />
            </p>
            <p>
                <asp:Label ID="LbCaptcha" runat="server" Text="Ingrese el código:" AssociatedControlID="TxtCaptcha" />
                <cc1:CaptchaControl ID="CaptchaControl1" runat="server" />
                <asp:TextBox ID="TxtCaptcha" runat="server" />
            </p>
            <asp:Button ID="btnIngresar" runat="server" Text="Ingresar" OnClick="btnIngresar_Click" />
            <p>
                <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
                <asp:Label ID="LbRespuesta" runat="server" ForeColor="Red" />
            </p>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
        <ProgressTemplate>Procesando...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
