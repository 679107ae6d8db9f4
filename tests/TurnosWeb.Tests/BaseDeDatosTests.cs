/*
 * Exercises the data layer end to end. Each fact builds a BLL object, calls it with the shared
 * connection string Sitio.Cadena and checks the result against fixed expected data: two provinces,
 * patient 30111222, provider PEREZ, JUAN and specific free slots. The facts cover typed reference
 * lists, a parameter left to its procedure default, slot filtering, a procedure error surfacing as
 * a message, concurrent connection use and a failed database login.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Negocio;
using Xunit;

namespace TurnosWeb.Tests
{
    // El contrato de la base (stubs/SqlServer + Persistencia/sql) a traves de los DAL/BLL del proyecto.
    public class BaseDeDatosTests
    {
        /// <summary>
        /// Taken once, when the class is first used, so a run that crosses midnight keeps the
        /// earlier date for every fact.
        /// </summary>
        private static readonly DateTime Hoy = DateTime.Today;

        [Fact]
        public void Listas_de_referencia_vuelven_tipadas_de_provincia_a_barrio()
        {
            // Single throws on zero or on several matches, so a duplicated province name fails the
            // test as well.
            var provincia = new ProvinciaBLL().Traer(Sitio.Cadena).Single(p => p.Nombre == "CORDOBA");
            var localidad = new LocalidadBLL().Traer(Sitio.Cadena, provincia.Codigo).Single(l => l.Nombre == "CORDOBA CAPITAL");
            var barrios = new BarrioBLL().Traer(Sitio.Cadena, localidad.Codigo);
            // Sequence equality compares element by element, so the barrios must come back in
            // exactly this order.
            Assert.Equal(new[] { "CENTRO", "GENERAL PAZ" }, barrios.Select(b => b.Nombre));
            Assert.Equal(2, new ProvinciaBLL().Traer(Sitio.Cadena).Count);
        }

        [Fact]
        public void Parametro_sin_valor_toma_el_default_del_procedimiento()
        {
            // @Vencidos va como SqlDbType.BigInt sin valor: el procedimiento usa su default
            DataTable historico = new PacientesBLL().TraerHistoricoTurnosPaciente(Sitio.Cadena, 30111222);
            Assert.Equal(6, historico.Rows.Count);
            DataRow turno = historico.Rows[0];
            Assert.Equal("PEREZ, JUAN", turno["Prestador"]);
            Assert.Equal("Si", turno["Asistio"]);
            Assert.Equal("No", turno["Cancelado"]);
        }

        [Fact]
        public void Horarios_libres_dejan_afuera_los_reservados_y_cancelados()
        {
            DataTable libres = new TurnosBLL().TraerHorariosDiarios(Sitio.Cadena, 1, Hoy.AddDays(2), 30111222);
            // Fecha is compared with the test process's short date format, so this holds only
            // while the site formats dates with the same culture.
            Assert.Equal(new[] { "10:00 AM", "10:30 AM" }, libres.Rows.Cast<DataRow>().Select(r => (string)r["Hora"]));
            Assert.All(libres.Rows.Cast<DataRow>(), r => Assert.Equal(Hoy.AddDays(2).ToShortDateString(), r["Fecha"]));
        }

        [Fact]
        public void Reservar_dos_veces_el_mismo_turno_da_el_error_del_procedimiento()
        {
            TurnosBLL objTurnos = new TurnosBLL();
            // The first free slot's Codigo comes back as a string and is parsed to pass to
            // AgregarTurno.
            int turno = int.Parse((string)objTurnos.TraerHorariosDiarios(Sitio.Cadena, 1, Hoy.AddDays(6), 30111222).Rows[0]["Codigo"]);
            // AgregarTurno reports success as an empty string and failure as the error text. The
            // second call on the same slot must fail.
            Assert.Equal("", objTurnos.AgregarTurno(Sitio.Cadena, turno, 30111222, 2, null));
            // el SqlException de Mono repite el mensaje: alcanza con que empiece con el del procedimiento
            Assert.StartsWith("El turno seleccionado ya no está disponible, elija otro horario.",
                objTurnos.AgregarTurno(Sitio.Cadena, turno, 30111222, 2, null));
        }

        [Fact]
        public void Pedidos_a_la_vez_no_se_cierran_la_conexion_entre_si()
        {
            // Forty concurrent calls must each see both provinces. If one call closed a connection
            // another was using, some call would fail or return wrong data.
            Parallel.For(0, 40, i => Assert.Equal(2, new ProvinciaBLL().Traer(Sitio.Cadena).Count));
            // con la conexion ya abierta ConectarBD la devuelve
            var conexion = new Persistencia.ConexionSqlDAL();
            try
            {
                // Assert.Same checks reference identity, so the second ConectarBD must hand back
                // the same open connection object as the first.
                Assert.Same(conexion.ConectarBD(Sitio.Cadena), conexion.ConectarBD(Sitio.Cadena));
            }
            finally
            {
                // DesconectarBD is static, so the shared connection is closed even when the
                // assertion fails.
                Persistencia.ConexionSqlDAL.DesconectarBD();
            }
        }

        [Fact]
        public void Traer_estudio_trae_el_del_codigo_pedido()
        {
            Assert.Equal("ECOGRAFIA ABDOMINAL", new EstudioBLL().TraerEstudio(Sitio.Cadena, 1).Nombre);
        }

        [Fact]
        public void Clave_de_base_de_datos_incorrecta_da_usuario_incorrecto()
        {
            // Only the user is swapped, and the password is kept, so the database login is
            // rejected.
            string cadena = Sitio.Cadena.Replace("User ID=turnosweb", "User ID=jperez");
            // Assert.Throws requires exactly System.Exception, so a provider exception that is not
            // wrapped would fail this test.
            var ex = Assert.Throws<Exception>(() => new PrestadoresBLL().PrestadorLogin(cadena));
            Assert.Equal("Usuario incorrecto, ingrese sus datos nuevamente.", ex.Message);
        }
    }
}
