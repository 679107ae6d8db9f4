/*
 * Tracks a session user as a logged-in flag plus three strings, Tipo, HC and Prestador. Each is a
 * plain settable property, and nothing here keeps the flag and the strings consistent.
 */
namespace Entidad
{
    public class Usuarios
    {
        #region Atributos
        private bool logueado;
        private string tipo;
        private string hc;
        private string prestador;
        #endregion

        #region Métodos - get, set
        public bool Logueado { get => logueado; set => logueado = value; }
        public string Tipo { get => tipo; set => tipo = value; }
        public string HC { get => hc; set => hc = value; }
        public string Prestador { get => prestador; set => prestador = value; }
        #endregion
    }
}
