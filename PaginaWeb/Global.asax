<%@ Application Codebehind="Global.asax.cs" Inherits="PaginaWeb.Global" Language="C#" %>
