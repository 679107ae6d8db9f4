/*
 * Drives the patient pages end to end through Navegador. All but the contact test sign in with a
 * sample patient's DNI and password, load a page, post form values with a button or event target,
 * and check the text or values of named controls in the reply. Cancelling a turn and saving
 * personal data change stored rows. The password test puts its change back in a finally block
 * through PacientesBLL and Sitio.Cadena.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Negocio;
using Xunit;

namespace TurnosWeb.Tests
{
    // Mis turnos, Mis datos, Cambiar contraseña, Contacto y Horarios
    public class PacienteTests
    {
        // El name de la casilla de la fila de grvTurnos que muestra ese texto
        private static string Casilla(Navegador navegador, string texto) =>
            Regex.Match(navegador.Html, "<tr>(?:(?!</tr>).)*?name=\"([^\"]*\\$chk)\"(?:(?!</tr>).)*?" + texto, RegexOptions.Singleline).Groups[1].Value;

        /// <summary>
        /// Each call returns a new, already signed-in Navegador, so each call opens a separate
        /// session. The data test relies on this to read saved values back in a fresh login.
        /// </summary>
        private static Navegador Ingresar(string dni, string clave)
        {
            var navegador = new Navegador();
            navegador.Ingresar(dni, clave);
            return navegador;
        }

        [Fact]
        public void Cancelar_un_turno_lo_saca_de_mis_turnos()
        {
            Navegador navegador = Ingresar("30111222", "30111222");
            navegador.Get("frmPacienteConsultaTurnos.aspx");
            Assert.Contains("GOMEZ, ANA", navegador.Texto("grvTurnos"));
            // Casilla finds the checkbox whose name ends in $chk and that shares a single table
            // row with the given text. Its regex never crosses a closing tr tag. If no row
            // matches, the key is an empty string. Marking GOMEZ's box and pressing btnCancelar
            // must drop her turn while PEREZ's turn stays.
            navegador.Enviar(new Dictionary<string, string> { [Casilla(navegador, "GOMEZ, ANA")] = "on" }, "btnCancelar");
            Assert.DoesNotContain("GOMEZ, ANA", navegador.Texto("grvTurnos"));
            Assert.Contains("PEREZ, JUAN", navegador.Texto("grvTurnos"));
        }

        [Fact]
        public void Imprimir_un_estudio_lleva_al_comprobante_de_estudios()
        {
            Navegador navegador = Ingresar("30111222", "30111222");
            navegador.Get("frmPacienteConsultaTurnos.aspx");
            // sin marcar ninguno vuelve la pagina con sus turnos
            navegador.Enviar(boton: "btnImprimir");
            Assert.Contains("PEREZ, JUAN", navegador.Texto("grvTurnos"));
            // la ecografia de los datos de ejemplo, de DIAGNOSTICO POR IMAGENES
            string dia = DateTime.Today.AddDays(5).ToString("dd/MM/yyyy");
            // con dos marcados imprime el primero, el de Perez
            string primero = DateTime.Today.AddDays(2).ToString("dd/MM/yyyy");
            // Dates are built from today, so they line up with the sample turns: Perez two days
            // ahead at 09:00, and the scan five days ahead at 08:00. With both boxes marked, the
            // consultation receipt is shown, and only for the first one.
            navegador.Enviar(new Dictionary<string, string> { [Casilla(navegador, primero)] = "on", [Casilla(navegador, dia)] = "on" }, "btnImprimir");
            Assert.EndsWith("/frmComprobanteTurno.aspx", navegador.Url.AbsolutePath);
            Assert.Equal(primero + " 09:00", navegador.Texto("lblFecha") + " " + navegador.Texto("lblHora"));
            // The previous post left the browser on the receipt page, so the list is reloaded
            // before the study is marked alone. A study goes to the equipment receipt, which also
            // names the study.
            navegador.Get("frmPacienteConsultaTurnos.aspx");
            navegador.Enviar(new Dictionary<string, string> { [Casilla(navegador, dia)] = "on" }, "btnImprimir");
            Assert.EndsWith("/frmComprobanteTurnoEquipo.aspx", navegador.Url.AbsolutePath);
            Assert.Equal(dia + " 08:00", navegador.Texto("lblFecha") + " " + navegador.Texto("lblHora"));
            Assert.Equal("ECOGRAFIA ABDOMINAL", navegador.Texto("lblEstudio"));
        }

        [Fact]
        public void Mis_datos_se_graban_y_se_leen_en_el_siguiente_ingreso()
        {
            Navegador navegador = Ingresar("30111222", "30111222");
            navegador.Get("frmPacienteModificar.aspx");
            Assert.Equal("SAN MARTIN", navegador.Valor("txtCalle"));
            Assert.Equal("2001-30111222", navegador.Texto("lblNroAfiliado"));
            Assert.Equal("Obligatorio", navegador.Texto("lblTipoAfiliado"));
            // Changing the province posts back with cmbProvincia as event target. The
            // neighbourhood list is then expected empty until a locality of the new province is
            // picked.
            navegador.Enviar(new Dictionary<string, string> { ["cmbProvincia"] = navegador.Opcion("SANTA FE") }, eventTarget: "cmbProvincia");
            Assert.Equal("", navegador.Texto("cmbBarrio")); // sin los barrios de la otra provincia
            navegador.Enviar(new Dictionary<string, string> { ["cmbLocalidad"] = navegador.Opcion("ROSARIO") }, eventTarget: "cmbLocalidad");
            // One post through btnGrabar saves the new locality and neighbourhood together with
            // the street, phone, email and religion.
            navegador.Enviar(new Dictionary<string, string>
            {
                ["cmbBarrio"] = navegador.Opcion("PICHINCHA"), ["txtCalle"] = "CORRIENTES", ["txtTelefono"] = "0341-4000000",
                ["txtEmail"] = "maria@ejemplo.com", ["cmbReligion"] = navegador.Opcion("JUDIA")
            }, "btnGrabar");
            Assert.Equal("Se grabo con exito", navegador.Texto("lblMensaje"));

            // A new login makes the checked values come from what was stored, not from the form
            // just posted.
            navegador = Ingresar("30111222", "30111222");
            navegador.Get("frmPacienteModificar.aspx");
            Assert.Equal("CORRIENTES", navegador.Valor("txtCalle"));
            Assert.Equal("0341-4000000", navegador.Valor("txtTelefono"));
            Assert.Equal(navegador.Opcion("PICHINCHA"), navegador.Valor("cmbBarrio"));
            Assert.Equal("maria@ejemplo.com", navegador.Valor("txtEmail"));
            Assert.Equal(navegador.Opcion("JUDIA"), navegador.Valor("cmbReligion"));
        }

        [Fact]
        public void Cambiar_contraseña_rechaza_distintas_o_con_letras()
        {
            // Neither attempt may succeed, so 28999888 keeps the password that other tests sign in
            // with. Mismatched entries give the generic failure message. Matching entries with
            // letters give the numeric-only message.
            Navegador navegador = Ingresar("28999888", "28999888");
            navegador.Get("frmPacienteModificarContraseña.aspx");
            navegador.Enviar(new Dictionary<string, string> { ["txtNuevaContraseña"] = "1234", ["txtNuevaContraseñaConfirma"] = "1235" }, "btnGuardar");
            Assert.Equal("No pudo realizarse el cambio de contraseña.", navegador.Texto("lblMensaje"));
            navegador.Enviar(new Dictionary<string, string> { ["txtNuevaContraseña"] = "12ab", ["txtNuevaContraseñaConfirma"] = "12ab" }, "btnGuardar");
            Assert.Equal("La contraseña debe ser numerica.", navegador.Texto("lblMensaje"));
        }

        [Fact]
        public void Cambiar_contraseña_y_entrar_con_la_nueva()
        {
            Navegador navegador = Ingresar("28999888", "28999888");
            try
            {
                navegador.Get("frmPacienteModificarContraseña.aspx");
                navegador.Enviar(new Dictionary<string, string> { ["txtNuevaContraseña"] = "4321", ["txtNuevaContraseñaConfirma"] = "4321" }, "btnGuardar");
                Assert.Equal("La contraseña se modifico con exito.", navegador.Texto("lblMensaje"));
                // A successful login with the new password is judged by landing on the reservation
                // page.
                Assert.EndsWith("/frmPacienteReservaTurnos.aspx", Ingresar("28999888", "4321").Url.AbsolutePath);
            }
            finally
            {
                // Runs even when an assertion fails. It writes the original password straight
                // through the business layer with the site's connection string, so later logins as
                // 28999888 still work.
                new PacientesBLL().blnModificarPassword(Sitio.Cadena, 28999888, "28999888");
            }
        }

        [Fact]
        public void Contacto_muestra_telefono_y_correo_del_centro()
        {
            var navegador = new Navegador();
            // The contact page is read without signing in, after the login page has been loaded.
            navegador.Get("frmLogin.aspx");
            navegador.Get("frmContacto.aspx");
            Assert.Equal("(0351) 555-0100", navegador.Texto("lblTelefono"));
            Assert.Equal("turnos@centro.example", navegador.Texto("hlMail"));
        }

        [Fact]
        public void Horarios_muestra_los_prestadores_de_la_especialidad()
        {
            Navegador navegador = Ingresar("30111222", "30111222");
            navegador.Get("frmConsultaHorarios.aspx");
            // Picking CARDIOLOGIA posts back on cmbEspecialidad. The grid must list GOMEZ with
            // both of her time ranges and leave out PEREZ, who is booked under CLINICA MEDICA
            // elsewhere.
            navegador.Enviar(new Dictionary<string, string> { ["cmbEspecialidad"] = navegador.Opcion("CARDIOLOGIA") }, eventTarget: "cmbEspecialidad");
            Assert.Contains("GOMEZ, ANA", navegador.Texto("grvHorarios"));
            Assert.Contains("09:00-11:00 15:00-17:00", navegador.Texto("grvHorarios"));
            Assert.DoesNotContain("PEREZ, JUAN", navegador.Texto("grvHorarios"));
        }
    }
}
