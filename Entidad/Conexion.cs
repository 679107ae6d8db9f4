/*
 * Carries a connection string, a user and a password as three independent settable strings;
 * nothing here joins them or checks them.
 */
namespace Entidad
{
    public class Conexion
    {
        #region Atributos
        private string cadena;
        private string usuario;
        private string contraseña;
        #endregion

        #region Métodos - get, set
        public string Cadena { get => cadena; set => cadena = value; }
        public string Usuario { get => usuario; set => usuario = value; }
        public string Contraseña { get => contraseña; set => contraseña = value; }
        #endregion
    }
}
