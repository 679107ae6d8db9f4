/*
 * Books turns as patients through the reservation page. The steps are: pick a specialty and
 * provider, or a study type and study; choose a calendar day; select a free time in lstOpHorarios;
 * press btnReservarTurno; then check the receipt. Bookings stay in the data, and the consultation
 * test confirms this by reloading and finding the booked time gone. A patient whose insurer
 * disallows web bookings sees a message and no calendar.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace TurnosWeb.Tests
{
    public class ReservaTests
    {
        private static void ElegirPrestador(Navegador navegador, string especialidad, string prestador)
        {
            // The specialty goes first, and the provider option is requested only after that
            // postback has returned.
            navegador.Enviar(new Dictionary<string, string> { ["cmbEspecialidad"] = navegador.Opcion(especialidad) }, eventTarget: "cmbEspecialidad");
            navegador.Enviar(new Dictionary<string, string> { ["cmbPrestadores"] = navegador.Opcion(prestador) }, eventTarget: "cmbPrestadores");
        }

        [Fact]
        public void Paciente_reserva_una_consulta_y_ve_el_comprobante()
        {
            DateTime dia = DateTime.Today.AddDays(3);
            var navegador = new Navegador();
            navegador.Ingresar("30111222", "30111222");
            ElegirPrestador(navegador, "CLINICA MEDICA", "PEREZ, JUAN");
            Assert.Equal("Nota: Traer estudios previos.", navegador.Texto("lbSubtitulo"));
            Assert.Contains("09:00 AM a 11:00 AM", navegador.Texto("grvHorarioPrestador"));
            // The day three days ahead must be drawn as an available cell: light blue, with a
            // postback on Calendario whose argument is Navegador.DiaCalendario of that date.
            Assert.Contains("background-color:LightBlue;width:14%;\"><a href=\"javascript:__doPostBack('ctl00$ContentPlaceHolder1$Calendario','" + Navegador.DiaCalendario(dia) + "')", navegador.Html);
            navegador.ElegirDia(dia);
            Assert.Equal("Turnos libres para el " + dia.ToString("dd/MM/yyyy"), navegador.Texto("lblTituloHorarios"));
            // un dia pasado oculta los horarios, sin error
            navegador.ElegirDia(DateTime.Today.AddDays(-1));
            // For yesterday the title label is absent, so Texto gives null, and no exception text
            // reaches the page.
            Assert.Null(navegador.Texto("lblTituloHorarios"));
            Assert.DoesNotContain("Exception", navegador.Html);
            navegador.ElegirDia(dia);

            // Books 10:00 as patient 30111222, whose receipt shows GARCIA, MARIA.
            navegador.Enviar(new Dictionary<string, string> { ["lstOpHorarios"] = navegador.Opcion("10:00 AM") }, "btnReservarTurno");
            Assert.EndsWith("/frmComprobanteTurno.aspx", navegador.Url.AbsolutePath);
            Assert.Equal("GARCIA, MARIA", navegador.Texto("lblPaciente"));
            Assert.Equal(dia.ToString("dd/MM/yyyy") + " 10:00", navegador.Texto("lblFecha") + " " + navegador.Texto("lblHora"));
            Assert.Equal("PEREZ, JUAN", navegador.Texto("lblPrestador"));
            Assert.Equal("CLINICA MEDICA", navegador.Texto("lblEspecialidad"));

            // Reloading the same provider and day must no longer offer 10:00 but must still offer
            // 10:30.
            navegador.Get("frmPacienteReservaTurnos.aspx");
            ElegirPrestador(navegador, "CLINICA MEDICA", "PEREZ, JUAN");
            navegador.ElegirDia(dia);
            Assert.DoesNotContain(">10:00 AM<", navegador.Html);
            Assert.Contains(">10:30 AM<", navegador.Html);
        }
    
        [Fact]
        public void Paciente_reserva_un_estudio_y_ve_la_preparacion()
        {
            DateTime dia = DateTime.Today.AddDays(1);
            var navegador = new Navegador();
            navegador.Ingresar("30111222", "30111222");
            // The value 2 for cmbTipoTurno is sent raw, not through Opcion, and switches the form
            // to studies. The study picked next shows the 08:00 to 09:00 range.
            navegador.Enviar(new Dictionary<string, string> { ["cmbTipoTurno"] = "2" }, eventTarget: "cmbTipoTurno");
            navegador.Enviar(new Dictionary<string, string> { ["cmbEstudio"] = navegador.Opcion("ECOGRAFIA ABDOMINAL") }, eventTarget: "cmbEstudio");
            Assert.Contains("08:00 AM a 09:00 AM", navegador.Texto("grvHorarioPrestador"));
            navegador.ElegirDia(dia);

            // A study booking ends on the equipment receipt, which also carries the study's
            // preparation text.
            navegador.Enviar(new Dictionary<string, string> { ["lstOpHorarios"] = navegador.Opcion("08:30 AM") }, "btnReservarTurno");
            Assert.EndsWith("/frmComprobanteTurnoEquipo.aspx", navegador.Url.AbsolutePath);
            Assert.Equal("ECOGRAFIA ABDOMINAL", navegador.Texto("lblEstudio"));
            Assert.Equal(dia.ToString("dd/MM/yyyy") + " 08:30", navegador.Texto("lblFecha") + " " + navegador.Texto("lblHora"));
            Assert.Equal("Concurrir con 8 horas de ayuno y vejiga llena.", navegador.Texto("lblPreparacion"));
        }

        [Fact]
        public void Paciente_sin_turnos_web_recibe_el_mensaje_y_no_ve_el_calendario()
        {
            var navegador = new Navegador();
            navegador.Ingresar("28999888", "28999888");
            // Patient 28999888 gets the insurer message once a provider is chosen, and the word
            // Calendario must appear nowhere in the HTML.
            ElegirPrestador(navegador, "CLINICA MEDICA", "PEREZ, JUAN");
            Assert.StartsWith("Con su mutual no puede reservar turnos web", navegador.Texto("lblMensaje"));
            Assert.DoesNotContain("Calendario", navegador.Html);
        }
    }
}
