<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="frmComprobanteTurno.aspx.cs" Inherits="PaginaWeb.frmComprobanteTurno" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Comprobante de turno</title>
</head>
<body>
    <form runat="server">
        <h2>Comprobante de turno</h2>
        <p>Paciente: <asp:Label ID="lblPaciente" runat="server" /></p>
        <p>Fecha: <asp:Label ID="lblFecha" runat="server" /> Hora: <asp:Label ID="lblHora" runat="server" /></p>
        <p>Profesional: <asp:Label ID="lblPrestador" runat="server" /></p>
        <p>Especialidad: <asp:Label ID="lblEspecialidad" runat="server" /></p>
        <input type="button" value="Imprimir" onclick="window.print();" />
        <a href="<%: Session["VolverComprobante"] %>">Volver</a>
    </form>
</body>
</html>
