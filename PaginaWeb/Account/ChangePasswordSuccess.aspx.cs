/*
 * Page code-behind whose empty Page_Load adds no server-side behaviour to the markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PaginaWeb.Account {
    public partial class ChangePasswordSuccess : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {
        }
    }
}
