/*
 * A strip of three link buttons. Each handler ends the request with a redirect: to
 * ComoFunciona.aspx, to TermoPoliticaUso.aspx, or to a mailto address. The handlers are hooked up
 * in InitializeComponent, which OnInit runs, and they keep no state.
 */
namespace WebControl_Links {
    using System;
    using System.ComponentModel;

    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    [Borland.Delphi.TUnitName("WebControl_Links")]
    public class TWebUserControl1 : System.Web.UI.UserControl {
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.WebControls.LinkButton LinkButton2;
        protected System.Web.UI.WebControls.LinkButton LinkButton4;

        private void InitializeComponent() {
            LinkButton4.Click += new EventHandler(LinkButton4_Click);
            LinkButton1.Click += new EventHandler(LinkButton1_Click);
            LinkButton2.Click += new EventHandler(LinkButton2_Click);
            Load += new EventHandler(Page_Load);
        }

        /// <summary>
        /// Redirecting to a mailto URL sends the browser to its mail handler with the subject
        /// already filled in, instead of to another page.
        /// </summary>
        private void LinkButton2_Click(object sender, EventArgs e) {
            Response.Redirect("mailto:contato@mail.example?subject=Contato com Velleria");
        }

        private void LinkButton1_Click(object sender, EventArgs e) {
            Response.Redirect("ComoFunciona.aspx");
        }

        /// <summary>
        /// The redirect target names the terms page whose code-behind lives in the TermoPoliticaUso
        /// namespace.
        /// </summary>
        private void LinkButton4_Click(object sender, EventArgs e) {
            Response.Redirect("TermoPoliticaUso.aspx");
        }

        private void Page_Load(object sender, EventArgs e) {
        }

        protected override void OnInit(EventArgs e) {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        public TWebUserControl1() {
        }
    }
}
