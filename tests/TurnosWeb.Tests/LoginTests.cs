/*
 * Checks frmLogin.aspx through Navegador. A patient logs in with DNI and password, and a provider
 * logs in with ?Prestador=1 and database credentials. Each lands on their own page with their name
 * shown. The last fact reuses one browser to walk through the DNI, password, captcha and provider
 * error messages.
 */
using System.Collections.Generic;
using Xunit;

namespace TurnosWeb.Tests
{
    public class LoginTests
    {
        [Fact]
        public void Paciente_ingresa_con_dni_clave_y_captcha()
        {
            var navegador = new Navegador();
            navegador.Ingresar("30111222", "30111222");
            Assert.EndsWith("/frmPacienteReservaTurnos.aspx", navegador.Url.AbsolutePath);
            Assert.Equal("GARCIA, MARIA", navegador.Texto("lblNombre"));
        }

        [Fact]
        public void Prestador_ingresa_con_su_login_de_base_de_datos()
        {
            var navegador = new Navegador();
            navegador.Ingresar("jperez", "perez123", prestador: true);
            Assert.EndsWith("/frmPrestadorConsultarAgenda.aspx", navegador.Url.AbsolutePath);
            Assert.Equal("PEREZ, JUAN", navegador.Texto("lblNombre"));
        }

        [Fact]
        public void Errores_de_ingreso_muestran_los_mensajes_de_la_pagina()
        {
            var navegador = new Navegador();
            navegador.Ingresar("30A11222", "30111222");
            Assert.Equal("DNI Incorrecto.", navegador.Texto("lblMensaje"));

            navegador.Ingresar("30111222", "99999");
            Assert.Equal("Datos Incorrectos, intente iniciar sesion nuevamente.", navegador.Texto("lblMensaje"));

            navegador.Get("frmLogin.aspx");
            // The captcha code is five digits from 10000 to 99999, so "0" never matches.
            navegador.Enviar(new Dictionary<string, string> { ["txtDni"] = "30111222", ["txtContraseña"] = "30111222", ["TxtCaptcha"] = "0" }, "btnIngresar");
            Assert.Equal("Captcha Incorrecto...", navegador.Texto("LbRespuesta"));

            // A wrong provider password fails at the database login and shows the same text as a
            // wrong database user.
            navegador.Ingresar("jperez", "clave-mala", prestador: true);
            Assert.Equal("Usuario incorrecto, ingrese sus datos nuevamente.", navegador.Texto("lblMensaje"));
        }
    }
}
