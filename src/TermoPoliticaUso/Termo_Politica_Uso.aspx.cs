/*
 * A terms-of-use page. It sets the page title on every load. Button1 sends a visitor with no
 * Session["Usuario"] to Login.aspx and a logged-in user to Anuncio.aspx. Button2 returns to
 * Default.aspx.
 */
namespace TermoPoliticaUso {
    using System;
    using System.ComponentModel;

    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    [Borland.Delphi.TUnitName("TermoPoliticaUso")]
    public class TWebForm1 : System.Web.UI.Page {
        protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitulo;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;

        private void InitializeComponent() {
            Button1.Click += new EventHandler(Button1_Click);
            Button2.Click += new EventHandler(Button2_Click);
            Load += new EventHandler(Page_Load);
        }

        /// <summary>
        /// A null Session["Usuario"] is treated as not logged in, the same test the greeting
        /// control uses to choose between login and logout.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e) {
            if (Session["Usuario"] == null) {
                Response.Redirect("Login.aspx");
            } else {
                Response.Redirect("Anuncio.aspx");
            }
        }

        private void Button2_Click(object sender, EventArgs e) {
            Response.Redirect("Default.aspx");
        }

        private void Page_Load(object sender, EventArgs e) {
            PageTitulo.InnerText = "Velleria.example - Onde você anuncia e encontra tudo";
        }

        protected override void OnInit(EventArgs e) {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
    }
}
