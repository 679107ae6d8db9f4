<%@ Page Title="Mis datos" Language="C#" MasterPageFile="~/design/mpPrincipal.Master" AutoEventWireup="true" CodeBehind="frmPacienteModificar.aspx.cs" Inherits="PaginaWeb.frmPacienteModificar" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
    <h2>Mis datos</h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <p><asp:Label ID="Label1" runat="server" Text="Nombre:" /> <asp:Label ID="lblNombrePaciente" runat="server" /></p>
            <p><asp:Label ID="Label2" runat="server" Text="Apellido:" /> <asp:Label ID="lblApellido" runat="server" /></p>
            <p><asp:Label ID="Label11" runat="server" Text="Sexo:" /> <asp:Label ID="lblSexo" runat="server" /></p>
            <p><asp:Label ID="Label12" runat="server" Text="Estado civil:" /> <asp:DropDownList ID="cmbEstadoCivil" runat="server" /></p>
            <p><asp:Label ID="Label13" runat="server" Text="Ocupación:" /> <asp:DropDownList ID="cmbOcupacion" runat="server" /></p>
            <p><asp:Label ID="Label10" runat="server" Text="Teléfono:" /> <asp:TextBox ID="txtTelefono" runat="server" /></p>
            <p><asp:Label ID="Label20" runat="server" Text="Celular:" /> <asp:TextBox ID="txtCelular" runat="server" /></p>
            <p>
                <asp:Label ID="Label17" runat="server" Text="E-mail:" /> <asp:TextBox ID="txtEmail" runat="server" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail"
                    ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="E-mail no válido" />
            </p>
            <p><asp:Label ID="Label3" runat="server" Text="Calle:" /> <asp:TextBox ID="txtCalle" runat="server" /></p>
            <p><asp:Label ID="Label4" runat="server" Text="Número:" /> <asp:TextBox ID="txtNumero" runat="server" /></p>
            <p><asp:Label ID="Label5" runat="server" Text="Piso:" /> <asp:TextBox ID="txtPiso" runat="server" /></p>
            <p><asp:Label ID="Label6" runat="server" Text="Departamento:" /> <asp:TextBox ID="txtDepartamento" runat="server" /></p>
            <p><asp:Label ID="Label7" runat="server" Text="Código postal:" /> <asp:TextBox ID="txtCP" runat="server" /></p>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <p>
                <asp:Label ID="Label8" runat="server" Text="Provincia:" />
                <asp:DropDownList ID="cmbProvincia" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cmbProvincia_SelectedIndexChanged" />
            </p>
            <p>
                <asp:Label ID="Label9" runat="server" Text="Localidad:" />
                <asp:DropDownList ID="cmbLocalidad" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cmbLocalidad_SelectedIndexChanged" />
            </p>
            <p><asp:Label ID="Label19" runat="server" Text="Barrio:" /> <asp:DropDownList ID="cmbBarrio" runat="server" /></p>
        </ContentTemplate>
    </asp:UpdatePanel>
    <p><asp:Label ID="Label14" runat="server" Text="Mutual:" /> <asp:Label ID="lblMutual" runat="server" /></p>
    <p><asp:Label ID="Label15" runat="server" Text="Nro. de afiliado:" /> <asp:Label ID="lblNroAfiliado" runat="server" /></p>
    <p><asp:Label ID="Label16" runat="server" Text="Tipo de afiliado:" /> <asp:Label ID="lblTipoAfiliado" runat="server" /></p>
    <p><asp:Label ID="Label18" runat="server" Text="Religión:" /> <asp:DropDownList ID="cmbReligion" runat="server" /></p>
    <asp:Button ID="btnGrabar" runat="server" Text="Grabar" OnClick="btnGrabar_Click" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>Procesando...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
</asp:Content>
