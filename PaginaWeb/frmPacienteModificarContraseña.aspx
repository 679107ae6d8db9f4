<%@ Page Title="Cambiar contraseña" Language="C#" MasterPageFile="~/design/mpPrincipal.Master" AutoEventWireup="true" CodeBehind="frmPacienteModificarContraseña.aspx.cs" Inherits="PaginaWeb.frmPacienteModificarContraseña" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
    <h2>Cambiar contraseña</h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <p><asp:Label ID="Label3" runat="server" Text="Nueva contraseña (solo números):" /> <asp:TextBox ID="txtNuevaContraseña" runat="server" TextMode="Password" /></p>
            <p><asp:Label ID="Label2" runat="server" Text="Repita la nueva contraseña:" /> <asp:TextBox ID="txtNuevaContraseñaConfirma" runat="server" TextMode="Password" /></p>
            <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click" />
            <p><asp:Label ID="lblMensaje" runat="server" ForeColor="Red" /></p>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
