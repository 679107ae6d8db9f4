<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangePasswordSuccess.aspx.cs" Inherits="PaginaWeb.Account.ChangePasswordSuccess" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Cambiar contraseña</title>
</head>
<body>
    <h2>Cambiar contraseña</h2>
    <p>Su contraseña se cambió correctamente.</p>
</body>
</html>
