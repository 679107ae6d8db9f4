/*
 * Finds the site folder and reads its connection string once, for tests that reach the database
 * directly. The assembly attribute runs every test one after another, since they share sample
 * users and rows.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TurnosWeb.Tests
{
    // Lo que comparten las pruebas: la cadena de conexion del Web.config del sitio.
    public static class Sitio
    {
        public static readonly string Raiz = BuscarRaiz();

        /// <summary>
        /// Raiz is declared first, so static initialization sets it before this read. First throws
        /// if no add element is named strConexion.
        /// </summary>
        public static readonly string Cadena = XDocument.Load(Path.Combine(Raiz, "Web.config"))
            .Descendants("add").First(a => (string)a.Attribute("name") == "strConexion").Attribute("connectionString").Value;

        private static string BuscarRaiz()
        {
            string dir = Directory.GetCurrentDirectory();
            while (!File.Exists(Path.Combine(dir, "TurnosWeb.slnx"))) dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "PaginaWeb");
        }
    }
}
