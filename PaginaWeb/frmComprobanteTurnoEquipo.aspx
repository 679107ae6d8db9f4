<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="frmComprobanteTurnoEquipo.aspx.cs" Inherits="PaginaWeb.frmComprobanteTurnoEquipo" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Comprobante de turno para estudio</title>
</head>
<body>
    <form runat="server">
        <h2>Comprobante de turno para estudio</h2>
        <p>Paciente: <asp:Label ID="lblPaciente" runat="server" /></p>
        <p>Estudio: <asp:Label ID="lblEstudio" runat="server" /></p>
        <p>Fecha: <asp:Label ID="lblFecha" runat="server" /> Hora: <asp:Label ID="lblHora" runat="server" /></p>
        <p>Profesional: <asp:Label ID="lblPrestador" runat="server" /> (<asp:Label ID="lblEspecialidad" runat="server" />)</p>
        <p>Preparación: <asp:Label ID="lblPreparacion" runat="server" /></p>
        <input type="button" value="Imprimir" onclick="window.print();" />
        <a href="<%: Session["VolverComprobante"] %>">Volver</a>
    </form>
</body>
</html>
