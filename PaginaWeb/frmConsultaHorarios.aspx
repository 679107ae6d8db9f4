<%@ Page Title="Horarios" Language="C#" MasterPageFile="~/design/mpPrincipal.Master" AutoEventWireup="true" CodeBehind="frmConsultaHorarios.aspx.cs" Inherits="PaginaWeb.frmConsultaHorarios" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Horarios de atención</h2>
    <asp:Label ID="Label1" runat="server" Text="Especialidad:" />
    <asp:DropDownList ID="cmbEspecialidad" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cmbEspecialidad_SelectedIndexChanged" />
    <%-- mañana y tarde de cada dia: desde-hasta --%>
    <asp:GridView ID="grvHorarios" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:BoundField DataField="Nombre" HeaderText="Profesional" />
            <asp:TemplateField HeaderText="Domingo"><ItemTemplate><%# Eval("DomDeM", "{0:HH:mm}") %>-<%# Eval("DomHaM", "{0:HH:mm}") %> <%# Eval("DomDeT", "{0:HH:mm}") %>-<%# Eval("DomHaT", "{0:HH:mm}") %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Lunes"><ItemTemplate><%# Eval("LunDeM", "{0:HH:mm}") %>-<%# Eval("LunHaM", "{0:HH:mm}") %> <%# Eval("LunDeT", "{0:HH:mm}") %>-<%# Eval("LunHaT", "{0:HH:mm}") %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Martes"><ItemTemplate><%# Eval("MarDeM", "{0:HH:mm}") %>-<%# Eval("MarHaM", "{0:HH:mm}") %> <%# Eval("MarDeT", "{0:HH:mm}") %>-<%# Eval("MarHaT", "{0:HH:mm}") %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Miércoles"><ItemTemplate><%# Eval("MieDeM", "{0:HH:mm}") %>-<%# Eval("MieHaM", "{0:HH:mm}") %> <%# Eval("MieDeT", "{0:HH:mm}") %>-<%# Eval("MieHaT", "{0:HH:mm}") %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Jueves"><ItemTemplate><%# Eval("JueDeM", "{0:HH:mm}") %>-<%# Eval("JueHaM", "{0:HH:mm}") %> <%# Eval("JueDeT", "{0:HH:mm}") %>-<%# Eval("JueHaT", "{0:HH:mm}") %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Viernes"><ItemTemplate><%# Eval("VieDeM", "{0:HH:mm}") %>-<%# Eval("VieHaM", "{0:HH:mm}") %> <%# Eval("VieDeT", "{0:HH:mm}") %>-<%# Eval("VieHaT", "{0:HH:mm}") %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Sábado"><ItemTemplate><%# Eval("SabDeM", "{0:HH:mm}") %>-<%# Eval("SabHaM", "{0:HH:mm}") %> <%# Eval("SabDeT", "{0:HH:mm}") %>-<%# Eval("SabHaT", "{0:HH:mm}") %></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
