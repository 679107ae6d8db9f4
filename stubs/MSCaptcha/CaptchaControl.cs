// Stand-in del control de terceros MSCaptcha.CaptchaControl (ningun registro lo sirve).
// Solo lo que usa frmLogin: ValidateCaptcha(string) y UserValidated. En cada render genera
// un codigo al azar, lo guarda en la sesion (del lado del servidor) y lo muestra como texto
// plano, sin imagen; ValidateCaptcha compara lo tipeado con el ultimo codigo mostrado.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MSCaptcha
{
    public class CaptchaControl : WebControl
    {
        private static readonly Random azar = new Random();

        public bool UserValidated { get; private set; }

        private string ClaveSesion => "MSCaptcha_" + UniqueID;

        public void ValidateCaptcha(string textoIngresado)
        {
            string codigo = Page.Session[ClaveSesion] as string;
            UserValidated = codigo != null && codigo == textoIngresado;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            string codigo;
            lock (azar) codigo = azar.Next(10000, 100000).ToString();
            Page.Session[ClaveSesion] = codigo;
            writer.WriteEncodedText(codigo);
        }
    }
}
