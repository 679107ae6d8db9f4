/*
 * Drives the Account pages through Navegador as a browser would. Ingresar loads a login page and
 * posts UserName and Password with LoginButton. The main fact registers a fresh user and checks
 * that a ReturnUrl on the site is followed. It also checks that one pointing to another host is
 * not followed, on register or on login. It then changes the password and logs in with the new
 * one. The other fact checks the failure text for an unknown user.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace TurnosWeb.Tests
{
    // Account/: registro, ingreso y cambio de contraseña sobre el proveedor de membresia en memoria
    public class CuentaTests
    {
        /// <summary>
        /// The page can carry a ReturnUrl, so callers can check where a successful login lands.
        /// </summary>
        private static Navegador Ingresar(string usuario, string clave, string pagina = "Account/Login.aspx")
        {
            var navegador = new Navegador();
            navegador.Get(pagina);
            navegador.Enviar(new Dictionary<string, string> { ["UserName"] = usuario, ["Password"] = clave }, "LoginButton");
            return navegador;
        }

        [Fact]
        public void Registrarse_ingresar_y_cambiar_la_contraseña()
        {
            // An eight-character GUID suffix gives every run a new user name, so registration does
            // not collide with earlier runs.
            string usuario = "usuario" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var navegador = new Navegador();
            navegador.Get("Account/Login.aspx?ReturnUrl=%2fAccount%2fChangePassword.aspx");
            // The register link is taken from the login page and HTML-decoded, so the ReturnUrl
            // query it carries reaches Register.aspx intact.
            string registro = WebUtility.HtmlDecode(Regex.Match(navegador.Html, "href=\"(Register.aspx[^\"]*)\"").Groups[1].Value);
            navegador.Get("Account/" + registro);
            navegador.Enviar(new Dictionary<string, string>
            {
                ["UserName"] = usuario, ["Password"] = "clave123", ["ConfirmPassword"] = "clave123", ["Email"] = usuario + "@correo.example"
            }, "StepNextButtonButton");
            Assert.EndsWith("/Account/ChangePassword.aspx", navegador.Url.AbsolutePath);

            // una direccion de vuelta de otro sitio no se sigue: queda en el sitio
            navegador = new Navegador();
            navegador.Get("Account/Register.aspx?ReturnUrl=" + WebUtility.UrlEncode("http://otro.example/"));
            navegador.Enviar(new Dictionary<string, string>
            {
                ["UserName"] = usuario + "b", ["Password"] = "clave123", ["ConfirmPassword"] = "clave123", ["Email"] = usuario + "b@correo.example"
            }, "StepNextButtonButton");
            // Url is the final address after redirects, so equality with Direccion means the
            // browser ended on the site root.
            Assert.Equal(Navegador.Direccion, navegador.Url.ToString());
            // ni al ingresar
            navegador = Ingresar(usuario, "clave123", "Account/Login.aspx?ReturnUrl=" + WebUtility.UrlEncode("http://otro.example/"));
            Assert.Equal(Navegador.Direccion, navegador.Url.ToString());

            navegador = Ingresar(usuario, "clave123");
            navegador.Get("Account/ChangePassword.aspx");
            navegador.Enviar(new Dictionary<string, string>
            {
                ["CurrentPassword"] = "clave123", ["NewPassword"] = "nueva456", ["ConfirmNewPassword"] = "nueva456"
            }, "ChangePasswordPushButton");
            // After the change, the confirmation step has to be continued before the browser
            // reaches ChangePasswordSuccess.aspx.
            navegador.Enviar(boton: "ContinuePushButton");
            Assert.EndsWith("/Account/ChangePasswordSuccess.aspx", navegador.Url.AbsolutePath);
            // Absence of the failure text is the only check that the new password is accepted.
            Assert.DoesNotContain("Usuario o contraseña incorrectos", Ingresar(usuario, "nueva456").Html);
        }

        [Fact]
        public void Contraseña_incorrecta_muestra_el_texto_de_falla()
        {
            Assert.Contains("Usuario o contraseña incorrectos. Intente nuevamente.", Ingresar("nadie", "clave123").Html);
        }
    }
}
