/*
 * Carries one patient's data as private fields, each read and written through a pass-through
 * property with no validation or links between properties. Most numeric values are nullable ints,
 * so null can mean "not set" as opposed to a real code. NroDocumento is a plain int and defaults
 * to 0. The two bools default to false. Mutual data comes in two forms: a numeric CodMutual and
 * several free-text strings. Nothing here keeps those forms in step.
 */
namespace Entidad
{
    public class Pacientes
    {
        #region Atributos
        /// <summary>
        /// Nullable, so a new instance reports null for Codigo rather than 0. Callers can therefore
        /// tell an unsaved record from code 0.
        /// </summary>
        private int? codigo;
        private string nombre;
        private string apellido;
        /// <summary>
        /// Not nullable, unlike most numeric fields here, so an unset value reads as 0.
        /// </summary>
        private int nroDocumento;
        private string calle;
        /// <summary>
        /// Kept as strings, so values with letters or leading zeros survive unchanged.
        /// </summary>
        private string numero;
        private string piso;
        private int? religión;
        private string email;
        private int? codTipoAfiliado;
        private string tipoAfiliado;
        /// <summary>
        /// A long rather than an int, so it can hold numbers above int's maximum of 2,147,483,647.
        /// </summary>
        private long? nroAfiliado;
        /// <summary>
        /// Both text and a nullable code are stored for the mutual. Setting one does not update the
        /// other.
        /// </summary>
        private string mutual;
        private int? codMutual;

        private string mutualAfiliado;
        private string mutualTipo;
        private int? ocupacion;
        private int? estadoCivil;
        private string sexo;
        private string teléfono;
        private string celular;
        private int? provincia;
        private int? localidad;
        private int? barrio;
        private string cP;
        private string dpto;
        private string contraseña;
        /// <summary>
        /// Both flags default to false until set.
        /// </summary>
        private bool usuarioWeb;
        private int? hc;
        private bool otorgaTurnoWeb;
        private string mutualNombre;
        #endregion

        #region Métodos - get, set
        public string MutualNombre { get => mutualNombre; set => mutualNombre = value; }
        public bool OtorgaTurnoWeb { get => otorgaTurnoWeb; set => otorgaTurnoWeb = value; }
        public string Celular { get => celular; set => celular = value; }
        public int? Hc { get => hc; set => hc = value; }
        public int NroDocumento { get => nroDocumento; set => nroDocumento = value; }
        public string MutualTipo { get => mutualTipo; set => mutualTipo = value; }
        public string MutualAfiliado { get => mutualAfiliado; set => mutualAfiliado = value; }
        public bool UsuarioWeb { get => usuarioWeb; set => usuarioWeb = value; }
        public string Contraseña { get => contraseña; set => contraseña = value; }
        public int? Codigo { get => codigo; set => codigo = value; }
        public string Nombre { get => nombre; set => nombre = value; }
        public string Apellido { get => apellido; set => apellido = value; }
        public string Calle { get => calle; set => calle = value; }
        public string Numero { get => numero; set => numero = value; }
        public string Piso { get => piso; set => piso = value; }
        public string Dpto { get => dpto; set => dpto = value; }
        public string CP { get => cP; set => cP = value; }
        public int? Localidad { get => localidad; set => localidad = value; }
        public int? Provincia { get => provincia; set => provincia = value; }
        public int? Barrio { get => barrio; set => barrio = value; }
        public string Teléfono { get => teléfono; set => teléfono = value; }
        public string Sexo { get => sexo; set => sexo = value; }
        public int? EstadoCivil { get => estadoCivil; set => estadoCivil = value; }
        public int? Ocupacion { get => ocupacion; set => ocupacion = value; }
        public long? NroAfiliado { get => nroAfiliado; set => nroAfiliado = value; }
        public string TipoAfiliado { get => tipoAfiliado; set => tipoAfiliado = value; }
        public int? CodTipoAfiliado { get => codTipoAfiliado; set => codTipoAfiliado = value; }
        public int? CodMutual { get => codMutual; set => codMutual = value; }
        public string Mutual { get => mutual; set => mutual = value; }
        public string Email { get => email; set => email = value; }
        public int? Religión { get => religión; set => religión = value; }

        #endregion
    }
}
