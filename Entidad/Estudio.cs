/*
 * Holds one study record as an integer code, a name and a preparation text, each kept in a private
 * field behind a read-write property with no checks.
 */
namespace Entidad
{
    public class Estudio
    {
        #region Atributos
        private int codigo;
        private string nombre;
        private string preparacion;
        #endregion

        #region Métodos - Constructores
        public Estudio() { }
        public Estudio(int codigo, string nombre, string preparacion)
        {
            this.Codigo = codigo;
            this.Nombre = nombre;
            this.Preparacion = preparacion;
        }
        /// <summary>
        /// Sets only name and preparation, so Codigo stays at the int default of 0 until it is
        /// assigned.
        /// </summary>
        public Estudio(string nombre, string preparacion)
        {
            this.Nombre = nombre;
            this.Preparacion = preparacion;
        }
        public class Especialidad{ }
        #endregion

        #region Métodos - get, set
        public int Codigo { get => codigo; set => codigo = value; }
        public string Nombre { get => nombre; set => nombre = value; }
        public string Preparacion { get => preparacion; set => preparacion = value; }
        #endregion
    }
}
