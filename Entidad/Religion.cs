/*
 * Holds a religion as a code and name pair, both plain settable properties with no validation.
 */
namespace Entidad
{
    public class Religion
    {
        #region Atributos
        private int codigo;
        private string nombre;
        #endregion

        #region Métodos - get, set
        public int Codigo { get => codigo; set => codigo = value; }
        public string Nombre { get => nombre; set => nombre = value; }
        #endregion
    }
}
