/*
 * Calls PacientesBLL.VerificarDNI directly, without the site. A digit string passes, while letters
 * or an empty string must throw exactly Exception with the message DNI Incorrecto.
 */
using System;
using Negocio;
using Xunit;

namespace TurnosWeb.Tests
{
    public class ReglasTests
    {
        [Fact]
        public void VerificarDNI_acepta_digitos_y_rechaza_letras_o_vacio()
        {
            PacientesBLL objPacientes = new PacientesBLL();
            objPacientes.VerificarDNI("30111222");
            Assert.Equal("DNI Incorrecto.", Assert.Throws<Exception>(() => objPacientes.VerificarDNI("30A11")).Message);
            Assert.Equal("DNI Incorrecto.", Assert.Throws<Exception>(() => objPacientes.VerificarDNI("")).Message);
        }
    }
}
