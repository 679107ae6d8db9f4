/*
 * Checks the sample provider's agenda for the day two days from today. After signing in as a
 * provider and choosing that day, the tests assert the schedule grid and the daily counts. They
 * also check that the print button emits a redirect script to the daily list, which the test then
 * loads on its own.
 */
using System;
using Xunit;

namespace TurnosWeb.Tests
{
    public class PrestadorTests
    {
        // Perez, pasado mañana: 09:00 reservado, 09:30 cancelado, 10:00 y 10:30 libres (datos de ejemplo)
        private static readonly DateTime Dia = DateTime.Today.AddDays(2);

        private static Navegador AgendaDelDia()
        {
            var navegador = new Navegador();
            navegador.Ingresar("jperez", "perez123", prestador: true);
            navegador.ElegirDia(Dia);
            return navegador;
        }

        [Fact]
        public void Agenda_muestra_horarios_y_el_resumen_del_dia()
        {
            Navegador navegador = AgendaDelDia();
            Assert.Contains("09:00 AM a 11:00 AM", navegador.Texto("grvHorarioPrestador"));
            Assert.Equal("Resúmen del día " + Dia.ToString("dd/MM/yyyy"), navegador.Texto("lblTituloResumen"));
            // The counts follow the sample day. There are four slots: 09:00 taken, 09:30
            // cancelled, and 10:00 and 10:30 free, giving 4, 1, 2 and 1.
            Assert.Equal("4", navegador.Texto("lblTGenerados"));
            Assert.Equal("1", navegador.Texto("lblTTomados"));
            Assert.Equal("2", navegador.Texto("lblTDisponibles"));
            Assert.Equal("1", navegador.Texto("lblTCancelados"));
        }

        [Fact]
        public void Imprimir_abre_la_lista_de_turnos_del_dia()
        {
            Navegador navegador = AgendaDelDia();
            navegador.Enviar(boton: "btnImprimirDiario");
            // Mono junta los scripts de inicio en un solo bloque: el llamado debe terminar en ;
            Assert.Contains("Redireccionar('frmPrestadorDiarioTurnos.aspx');", navegador.Html);
            // The redirect is only checked as script text, so the list page is requested directly.
            // Both the reserved and the cancelled slot must appear with their patients.
            navegador.Get("frmPrestadorDiarioTurnos.aspx");
            string lista = navegador.Texto("grvDiario");
            Assert.Matches("09:00\\s*GARCIA, MARIA", lista);
            Assert.Matches("09:30\\s*FERNANDEZ, PEDRO", lista);
            Assert.Contains("checked=\"checked\"", navegador.Html);
        }
    }
}
