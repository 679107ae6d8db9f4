<%@ Page Title="Reservar turno" Language="C#" MasterPageFile="~/design/mpPrincipal.Master" AutoEventWireup="true" CodeBehind="frmPacienteReservaTurnos.aspx.cs" Inherits="PaginaWeb.frmPacienteReservaTurnos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
    <h2>Reserva de turnos</h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <p><asp:Label ID="lblSubTitulo" runat="server" /></p>
            <asp:Label ID="Label5" runat="server" ForeColor="Red" />
            <p>
                Tipo de turno:
                <asp:DropDownList ID="cmbTipoTurno" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cmbTipoTurno_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="-Seleccione el tipo de turno-" />
                    <asp:ListItem Value="1" Text="Consulta médica" />
                    <asp:ListItem Value="2" Text="Estudio" />
                </asp:DropDownList>
            </p>
            <p>
                <asp:Label ID="lblEspecialidadEstudio" runat="server" Text="Especialidad:" />
                <asp:DropDownList ID="cmbEspecialidad" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cmbEspecialidad_SelectedIndexChanged" />
                <asp:DropDownList ID="cmbEstudio" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cmbEstudio_SelectedIndexChanged" />
            </p>
            <p>
                <asp:Label ID="lblMedico" runat="server" Text="Profesional:" />
                <asp:DropDownList ID="cmbPrestadores" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cmbPrestadores_SelectedIndexChanged" />
            </p>
            <div id="divMensaje" runat="server">
                <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
            </div>
            <div id="divSubtituloPrestador" runat="server">
                <asp:Label ID="lbSubtitulo" runat="server" />
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>Procesando...</ProgressTemplate>
    </asp:UpdateProgress>
    <div id="divGrilla" runat="server">
        <h3><asp:Label ID="lblTituloGrilla" runat="server" /></h3>
        <asp:GridView ID="grvHorarioPrestador" runat="server" />
    </div>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <div id="divCalendario" runat="server">
                <asp:Calendar ID="Calendario" runat="server" OnDayRender="Calendario_DayRender"
                    OnSelectionChanged="Calendario_SelectionChanged" OnLoad="Calendario_Load" />
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <div id="divHorarios" runat="server">
                <h3><asp:Label ID="lblTituloHorarios" runat="server" /></h3>
                <asp:Panel ID="Panel1" runat="server">
                    <asp:RadioButtonList ID="lstOpHorarios" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lstOpHorarios_SelectedIndexChanged" />
                </asp:Panel>
                <asp:Button ID="btnReservarTurno" runat="server" Text="Reservar" OnClick="btnReservarTurno_Click" />
                <asp:Label ID="blbMensajeTurno" runat="server" ForeColor="Red" />
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
    <div id="divReferencias" runat="server">
        <asp:Label ID="Label1" runat="server" />
        <asp:Label ID="Label4" runat="server" Text="Referencias:" />
        <asp:Image ID="Image1" runat="server" BackColor="LightBlue" Width="12" Height="12" />
        <asp:Label ID="Label2" runat="server" Text="Días con turnos libres" />
        <asp:Image ID="Image2" runat="server" BorderStyle="Solid" BorderWidth="1" Width="12" Height="12" />
        <asp:Label ID="Label3" runat="server" Text="Días sin turnos libres" />
    </div>
    <div id="divMailOftalmologia" runat="server" />
    <asp:Label ID="lbError" runat="server" Visible="false" />
</asp:Content>
