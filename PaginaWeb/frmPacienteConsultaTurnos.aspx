<%@ Page Title="Mis turnos" Language="C#" MasterPageFile="~/design/mpPrincipal.Master" AutoEventWireup="true" CodeBehind="frmPacienteConsultaTurnos.aspx.cs" Inherits="PaginaWeb.frmPacienteConsultaTurnos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2><asp:Label ID="lblSubtitulo" runat="server" /></h2>
            <asp:Label ID="lblMensajeSeleccion" runat="server" Text="Marque los turnos que desea cancelar, o el turno que desea imprimir." />
            <div id="divGrilla" runat="server">
                <asp:GridView ID="grvTurnos" runat="server" AutoGenerateColumns="false" DataKeyNames="Codigo">
                    <Columns>
                        <asp:TemplateField>
                            <ItemTemplate><asp:CheckBox ID="chk" runat="server" /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="Fecha" HeaderText="Fecha" />
                        <asp:BoundField DataField="Hora" HeaderText="Hora" />
                        <asp:BoundField DataField="Prestador" HeaderText="Profesional" />
                        <asp:BoundField DataField="Especialidad" HeaderText="Especialidad" />
                        <asp:BoundField DataField="Mutual" HeaderText="Mutual" />
                    </Columns>
                </asp:GridView>
            </div>
            <div id="divMensaje" runat="server">
                <asp:Label ID="lblMensaje" runat="server" Text="Si no puede concurrir, cancele su turno para que otro paciente pueda usarlo." />
            </div>
            <div id="divOculto" runat="server" />
            <div id="divBotones" runat="server">
                <asp:Button ID="btnImprimir" runat="server" Text="Imprimir" OnClick="btnImprimir_Click" />
                <asp:Button ID="btnCancelar" runat="server" Text="Cancelar turnos" OnClick="btnCancelar_Click" />
            </div>
            <h3><asp:Label ID="lblTituloHistorico" runat="server" /></h3>
            <div id="divGrillaHistorico" runat="server">
                <asp:GridView ID="grvHistoricoTurnos" runat="server" AllowPaging="true" PageSize="5" OnPageIndexChanging="grvHistoricoTurnos_PageIndexChanging" />
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
