/*
 * Holds one provider row as a code, a name, a web note text, a place of attention and an integer
 * specialty. Each value sits in a private field with a plain read-write property.
 */
namespace Entidad
{
    public class Prestadores
    {
        #region Atributos
        private int codigo;
        private string nombre;
        private string notaweb;
        private string lugarAtencion;
        /// <summary>
        /// A plain int, distinct from the nested Especialidad class declared inside Estudio. An
        /// unset value reads as 0.
        /// </summary>
        private int especialidad;
        #endregion

        #region Métodos - get, set
        public int Codigo { get => codigo; set => codigo = value; }
        public string Nombre { get => nombre; set => nombre = value; }
        public string NotaWeb { get => notaweb; set => notaweb = value; }
        public string LugarAtencion { get => lugarAtencion; set => lugarAtencion = value; }
        public int Especialidad { get => especialidad; set => especialidad = value; }
        #endregion
    }
}
