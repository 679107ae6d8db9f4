/*
 * Holds a service's name, email, phone and postal code as strings and its establishment as an int.
 * Every value is a plain settable property with no checks. The postal code is kept as text, so
 * leading zeros are not lost.
 */
namespace Entidad
{
    public class Servicios
    {
        #region Atributos
        private string nombre;
        private string email;
        private string telefono;
        private string codigoPostal;
        private int establecimiento;
        #endregion

        #region Métodos - get, set
        public string Nombre { get => nombre; set => nombre = value; }
        public string Email { get => email; set => email = value; }
        public string Telefono { get => telefono; set => telefono = value; }
        public string CodigoPostal { get => codigoPostal; set => codigoPostal = value; }
        public int Establecimiento { get => establecimiento; set => establecimiento = value; }
        #endregion
    }
}
