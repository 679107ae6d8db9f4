using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace TurnosWeb.Tests
{
    // Usa el sitio como un navegador: GET, y POST del formulario con sus campos (__VIEWSTATE,
    // __EVENTTARGET, ...), guardando la cookie de sesion y siguiendo las redirecciones.
    public class Navegador
    {
        public const string Direccion = "http://127.0.0.1:8080/";
        /// <summary>
        /// The cookie container keeps the session cookie across requests, and the default handler
        /// follows redirects, so Url is where the browser would end up.
        /// </summary>
        private readonly HttpClient cliente = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri(Direccion), Timeout = TimeSpan.FromMinutes(3)
        };

        public string Html { get; private set; }
        public Uri Url { get; private set; }

        public string Get(string ruta) => Recibir(cliente.GetAsync(ruta).Result);

        // Envia el formulario de la pagina actual; los controles se nombran por su ID (el final de su name).
        public string Enviar(IDictionary<string, string> valores = null, string boton = null, string eventTarget = null, string eventArgument = "")
        {
            // Starts from the page's own fields so __VIEWSTATE, __EVENTVALIDATION and the other
            // controls go back as the page sent them.
            List<KeyValuePair<string, string>> campos = Campos();
            foreach (var par in valores ?? new Dictionary<string, string>())
            {
                string nombre = Nombre(par.Key);
                // Removing first keeps each name sent once; a null value only removes it, like
                // unchecking a box.
                campos.RemoveAll(c => c.Key == nombre);
                if (par.Value != null) campos.Add(new KeyValuePair<string, string>(nombre, par.Value));
            }
            // Campos leaves out every submit input, so only the pressed button's name reaches the
            // server.
            if (boton != null) campos.Add(new KeyValuePair<string, string>(Nombre(boton), "x"));
            if (eventTarget != null)
            {
                // Replaces the hidden postback fields, so a combo or the Calendar posts as if its
                // script had run.
                campos.RemoveAll(c => c.Key == "__EVENTTARGET" || c.Key == "__EVENTARGUMENT");
                campos.Add(new KeyValuePair<string, string>("__EVENTTARGET", Nombre(eventTarget)));
                campos.Add(new KeyValuePair<string, string>("__EVENTARGUMENT", eventArgument));
            }
            // The action may be relative and HTML-encoded (&amp; in the query), so it is decoded
            // and resolved against the current Url.
            string accion = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            return Recibir(cliente.PostAsync(new Uri(Url, accion), new FormUrlEncodedContent(campos)).Result);
        }

        // El argumento de postback de un dia del Calendar: dias desde el 01/01/2000
        public static string DiaCalendario(DateTime fecha) => (fecha - new DateTime(2000, 1, 1)).Days.ToString();

        /// <summary>
        /// 2000-01-31 is sent as "30".
        /// </summary>
        public string ElegirDia(DateTime fecha) => Enviar(eventTarget: "Calendario", eventArgument: DiaCalendario(fecha));

        // El valor que el formulario mandaria para ese control
        public string Valor(string id) => Campos().First(c => c.Key == Nombre(id)).Value;

        // Los campos que un navegador mandaria con el formulario de la pagina actual
        private List<KeyValuePair<string, string>> Campos()
        {
            var campos = new List<KeyValuePair<string, string>>();
            // Singleline lets select and textarea span lines; the lazy .*? stops at the first
            // closing tag.
            foreach (Match m in Regex.Matches(Html, @"<input\b[^>]*>|<select\b.*?</select>|<textarea\b.*?</textarea>", RegexOptions.Singleline))
            {
                string etiqueta = m.Value, nombre = Atributo(etiqueta, "name"), tipo = Atributo(etiqueta, "type") ?? "text";
                if (nombre == null || tipo == "submit" || tipo == "button" || tipo == "image") continue;
                // Unchecked boxes and radios are not sent, like in a browser.
                if ((tipo == "checkbox" || tipo == "radio") && !etiqueta.Contains("checked=\"checked\"")) continue;
                // The option marked selected sorts first; OrderByDescending is stable, so with
                // none marked the first option wins.
                string valor = etiqueta.StartsWith("<select")
                    ? Atributo(Regex.Matches(etiqueta, "<option[^>]*>").Cast<Match>().Select(o => o.Value)
                        .OrderByDescending(o => o.Contains("selected=\"selected\"")).FirstOrDefault() ?? "", "value")
                    : etiqueta.StartsWith("<textarea") ? Regex.Match(etiqueta, ">(.*)</textarea>", RegexOptions.Singleline).Groups[1].Value
                    : Atributo(etiqueta, "value") ?? (tipo == "checkbox" ? "on" : "");
                if (valor == null) continue; // un combo sin opciones no se envia, como en un navegador
                campos.Add(new KeyValuePair<string, string>(nombre, valor));
            }
            return campos;
        }

        // Ingresa por frmLogin.aspx (con ?Prestador=1 para un prestador) copiando el captcha que muestra la pagina
        public string Ingresar(string usuario, string clave, bool prestador = false)
        {
            Get(prestador ? "frmLogin.aspx?Prestador=1" : "frmLogin.aspx");
            return Enviar(new Dictionary<string, string>
            {
                ["txtDni"] = usuario, ["txtContraseña"] = clave, ["TxtCaptcha"] = Texto("CaptchaControl1")
            }, "btnIngresar");
        }

        // El texto (sin etiquetas) del elemento cuyo id termina en el ID del control.
        public string Texto(string id)
        {
            // The id is matched by its ending because ASP.NET prefixes client ids; null when no
            // element matches, which some tests assert.
            Match m = Regex.Match(Html, "<(\\w+)[^>]*\\bid=\"[^\"]*" + id + "\"[^>]*>(.*?)</\\1>", RegexOptions.Singleline);
            return m.Success ? WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]+>", "")).Trim() : null;
        }

        // El value de la opcion (de un combo o una lista de radios) que muestra ese texto
        public string Opcion(string texto) =>
            WebUtility.HtmlDecode(Regex.Match(Html, "value=\"([^\"]*)\"[^>]*>(?:<label[^>]*>)?" + Regex.Escape(texto) + "<").Groups[1].Value);

        /// <summary>
        /// Names come from name attributes and __doPostBack arguments; First throws when no name is
        /// the ID or ends in "$" + ID.
        /// </summary>
        public string Nombre(string id) =>
            Regex.Matches(Html, "(?:name=\"|__doPostBack\\(')([^\"']*)").Cast<Match>().Select(m => WebUtility.HtmlDecode(m.Groups[1].Value))
                .First(n => n == id || n.EndsWith("$" + id));

        private static string Atributo(string etiqueta, string atributo)
        {
            // Only double-quoted attributes are read; null when missing, so callers can pick a
            // default.
            Match m = Regex.Match(etiqueta, "\\b" + atributo + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        private string Recibir(HttpResponseMessage respuesta)
        {
            // After redirects RequestMessage is the last request, so Url is the final address.
            Url = respuesta.RequestMessage.RequestUri;
            Html = respuesta.Content.ReadAsStringAsync().Result;
            return Html;
        }
    }
}
