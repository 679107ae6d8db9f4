using System;
using System.Data;
using System.Data.SqlClient;

namespace Persistencia
{
    /// <summary>
    /// Holds one connection per thread. DAL classes open it with ConectarBD and release it with
    /// DesconectarBD.
    /// </summary>
    public class ConexionSqlDAL
    {

        // Creamos una variable del objeto SqlConnection
        // private static es para que sea de uso compartido, y ThreadStatic para que cada
        // pedido (su hilo) tenga la suya y ninguno cierre la de otro
        [ThreadStatic] private static SqlConnection cnn;
        [ThreadStatic] private static SqlTransaction trn;

        // Declaramos una propiedad para acceder a cnn
        public SqlConnection Conexion
        {
            get
            {
                return cnn;
            }
            set
            {
                // Assigning through any instance replaces the connection that every DAL call on
                // this thread will use.
                cnn = value;
            }
        }
        public SqlTransaction Transaccion
        {
            get
            {
                return trn;
            }
            set
            {
                trn = value;
            }
        }


        /// <summary>
        /// If a connection is already open on this thread, it is returned as is and the string is
        /// ignored. Each DAL method's finally closes it, so a caller still holding it loses it once
        /// any other DAL method returns.
        /// </summary>
        public SqlConnection ConectarBD(string strCadenadeConexion)
        {

            // Comprobamos la conexion se halla cerrada. 
            // De lo contrario no podríamos conectarnos a la DB

            try
            {
                if (cnn == null)
                {
                    cnn = new SqlConnection(strCadenadeConexion);
                    cnn.Open();

                    // Finalmente retornamos la conexion
                    return cnn;
                }

                else if (cnn.State == ConnectionState.Closed)
                {
                    // Creamos la conexion, con la cadena de conexión 
                    // recibida
                    cnn = new SqlConnection(strCadenadeConexion);
                    cnn.Open();

                    // Finalmente retornamos la conexion
                    return cnn;
                }
                else
                    return cnn; // ya abierta: se usa la misma

            }

            catch (SqlException)
            {
                // The connection object exists here, since it is assigned before Open.
                cnn.Close();
                // Every SqlException raised while opening surfaces as this one login message,
                // whatever its cause.
                throw new Exception("Usuario incorrecto, ingrese sus datos nuevamente.");
            }

        }

        // Cierro la conexion a la base de datos
        public static void DesconectarBD()
        {
            // Cerramos la conexion y la referenciamos a null para
            // que se pueda abrir más adelante
            try
            {

                if (cnn != null)
                {
                    // A connection that is already closed keeps its reference; ConectarBD replaces
                    // it with a new one on the next call.
                    if (cnn.State != ConnectionState.Closed)
                    {
                        cnn.Close();
                        // Dropping the reference makes the next ConectarBD build a new connection.
                        cnn = null;
                    }
                }
            }
            catch (SqlException ex)
            {
                cnn.Close();
                throw new Exception(ex.Message);
            }
        }
    }
}
