<%@ Page Title="Contacto" Language="C#" MasterPageFile="~/design/mpPrincipal.Master" AutoEventWireup="true" CodeBehind="frmContacto.aspx.cs" Inherits="PaginaWeb.frmContacto" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Contacto</h2>
    <p><asp:Label ID="lblSubtitulo" runat="server" /></p>
    <p><asp:Label ID="lblTelefonoTitulo" runat="server" Text="Teléfono:" /> <asp:Label ID="lblTelefono" runat="server" /></p>
    <p><asp:Label ID="lblMailTitulo" runat="server" Text="E-mail:" /> <asp:HyperLink ID="hlMail" runat="server" /></p>
</asp:Content>
