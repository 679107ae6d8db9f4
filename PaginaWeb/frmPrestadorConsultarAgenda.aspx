<%@ Page Title="Agenda" Language="C#" MasterPageFile="~/design/mpPrincipal.Master" AutoEventWireup="true" CodeBehind="frmPrestadorConsultarAgenda.aspx.cs" Inherits="PaginaWeb.frmPrestadorConsultarAgenda" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function Redireccionar(url) { window.location.href = url; }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
    <h2>Mi agenda</h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h3><asp:Label ID="lblTituloGrilla" runat="server" Text="Horario de atención" /></h3>
            <asp:GridView ID="grvHorarioPrestador" runat="server" />
            <asp:Calendar ID="Calendario" runat="server" OnDayRender="Calendario_DayRender"
                OnSelectionChanged="Calendario_SelectionChanged" OnVisibleMonthChanged="Calendario_VisibleMonthChanged" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>Procesando...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <div id="divResumen" runat="server">
                <h3><asp:Label ID="lblTituloResumen" runat="server" /></h3>
                <asp:Label ID="Label10" runat="server" Text="Turnos del día" />
                <p><asp:Label ID="Label1" runat="server" Text="Tomados:" /> <asp:Label ID="lblTTomados" runat="server" /></p>
                <p><asp:Label ID="Label2" runat="server" Text="Disponibles:" /> <asp:Label ID="lblTDisponibles" runat="server" /></p>
                <p><asp:Label ID="Label3" runat="server" Text="Cancelados:" /> <asp:Label ID="lblTCancelados" runat="server" /></p>
                <p><asp:Label ID="Label4" runat="server" Text="Generados:" /> <asp:Label ID="lblTGenerados" runat="server" /></p>
                <asp:Button ID="btnImprimirDiario" runat="server" Text="Imprimir turnos del día" OnClick="btnReservarTurno_Click" />
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
    <div id="divReferencias" runat="server">
        <asp:Label ID="Label5" runat="server" Text="Referencias:" />
        <asp:Label ID="Label76" runat="server" />
        <asp:Image ID="Image1" runat="server" BackColor="LightBlue" Width="12" Height="12" />
        <asp:Label ID="Label7" runat="server" Text="Días con turnos libres" />
        <asp:Image ID="Image2" runat="server" BorderStyle="Solid" BorderWidth="1" Width="12" Height="12" />
        <asp:Label ID="Label8" runat="server" Text="Días sin turnos libres" />
    </div>
</asp:Content>
