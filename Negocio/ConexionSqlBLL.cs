/*
 * Asks ConexionSqlDAL.ConectarBD to connect with the given string and then returns true. A failure
 * only surfaces as an exception, so this method never returns false.
 */
using System.Data.SqlClient;
using Persistencia;


namespace Negocio
{
    public class ConexionSqlBLL
    {
        public bool ConectarBD(string strCadenadeConexion)  
        {
            try
            {
                ConexionSqlDAL obj = new ConexionSqlDAL();
                obj.ConectarBD(strCadenadeConexion);
                return true;

            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }     
    }
}
