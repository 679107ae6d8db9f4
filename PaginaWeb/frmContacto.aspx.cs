/*
 * Fills the contact page on every load, postbacks included: a fixed subtitle, then the phone and
 * mail of the central service, read through ServiciosBLL with the connection string kept in
 * Session.
 */
using System;
using System.Collections.Generic;
using Negocio;
using Entidad;

namespace PaginaWeb
{
    public partial class frmContacto : System.Web.UI.Page
    {
         protected void Page_Load(object sender, EventArgs e)
        {
            SeteoPagina();


        }

        //Seteamos los datos de la pagina con los datos de la central

        private void SeteoPagina()
        {

            //Hardcodeamos el SUBTITULO y los Datos de Mail y Telefono 


            try
            {
                lblSubtitulo.Text = "Contáctese con nosotros a través de los siguientes Medios:";

                
                string strConexion;
                // Session["objConexion"] and Session["Servicio"] must already be set, because the
                // casts and member reads below depend on them; any exception is rethrown to the
                // page.
                Entidad.Conexion objConexion = (Entidad.Conexion)Session["objConexion"];
                ServiciosBLL objServicio = new ServiciosBLL();
                Entidad.Servicios objServ = (Entidad.Servicios)Session["Servicio"];


                // Establishment 24 puts its full contact text in the subtitle and hides the phone
                // and mail rows, though the loop below still fills them.
                if (objServ.Establecimiento == 24)
                {
                    lblSubtitulo.Text = "C.A.E. - Centro Auditivo Ejemplo   Calle Ejemplo 100, B° Centro, Ciudad Ejemplo. <br/>Días y Horarios de Atención: de Lunes a Viernes de 8 a 20 hs.<br/>   Turnos: 0000-0000000 / 0000000 Int. 1-2 <br/>   Horario: Lunes a Viernes de 9.30 a 12.30 hs y de 14.30 a 18.30 hs.<br/>   Correo Electrónico: turnos@clinica.example";
                    lblTelefono.Visible = false;
                    hlMail.Visible = false;
                    lblTelefonoTitulo.Visible = false;
                    lblMailTitulo.Visible = false;


                }



                strConexion = objConexion.Cadena;
                //traer Servicios
                List<Entidad.Servicios> listServicios = objServicio.TraerServicioCentral(strConexion);
                //Ponemos los datos del único servicio
                foreach (Entidad.Servicios item in listServicios)
                {
                    lblTelefono.Text = item.Telefono;
                    hlMail.Text = item.Email;
                    hlMail.NavigateUrl = "mailto:" + item.Email + "?subject=Contacto desde el sitio web";
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
