<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="frmPrestadorDiarioTurnos.aspx.cs" Inherits="PaginaWeb.frmPrestadorDiarioTurnos" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Turnos del día</title>
</head>
<body>
    <form runat="server">
        <h2>Turnos del <%: ((DateTime)Session["FechaSeleccionada"]).ToShortDateString() %></h2>
        <asp:GridView ID="grvDiario" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="Hora" HeaderText="Hora" DataFormatString="{0:HH:mm}" />
                <asp:BoundField DataField="Paciente" HeaderText="Paciente" />
                <asp:CheckBoxField DataField="Cancelado" HeaderText="Cancelado" />
            </Columns>
        </asp:GridView>
        <input type="button" value="Imprimir" onclick="window.print();" />
        <a href="frmPrestadorConsultarAgenda.aspx">Volver</a>
    </form>
</body>
</html>
