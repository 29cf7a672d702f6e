/*
 * A greeting bar. On every load it shows a time-of-day greeting, either by user name or for a
 * visitor, and the online-visitor count from the application cache. It also labels the link as
 * login or logout from Session["Usuario"]. Clicking the link either sends a visitor to Login.aspx
 * or clears the session user and returns to Default.aspx.
 */
namespace WebControl_Saldacao {
    using System;
    using System.ComponentModel;

    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    using ControleMessageBox;

    [Borland.Delphi.TUnitName("WebControl_Saldacao")]
    public class TWebUserControl1 : System.Web.UI.UserControl {
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected ControleMessageBox.MessageBox MessageBox1;
        protected System.Web.UI.WebControls.Label Label2;

        private void InitializeComponent() {
            LinkButton1.Click += new System.EventHandler(LinkButton1_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Logout clears only Session["Usuario"]; other session values stay. The return after the
        /// redirect keeps the logout lines from being reached.
        /// </summary>
        private void LinkButton1_Click(object sender, System.EventArgs e) {
            if (Session["Usuario"] == null) {
                Response.Redirect("Login.aspx");
                return;
            }
            Session["Usuario"] = null;
            Response.Redirect("Default.aspx");
        }

        private void Page_Load(object sender, System.EventArgs e) {
            Label1.Text = GetSaudacao();
            // Cache["NumVisitante"] must already hold a value, or ToString throws and the whole
            // page fails to load.
            Label2.Text = "Temos <b>" + Cache["NumVisitante"].ToString() + "</b> Visitante(s) On-line";
            if (Session["Usuario"] == null) {
                LinkButton1.Text = "Efetuar Login";
            } else {
                LinkButton1.Text = "Efetuar Logout";
            }
        }

        protected override void OnInit(EventArgs e) {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Three checks run in sequence, and each later one overwrites the result: hours 0 to 12
        /// give Bom Dia, 13 to 18 give Boa Tarde, and 19 to 23 give Boa Noite. Example: at 12:45
        /// Hour is 12, so it is still Bom Dia; at 18:30 Hour is 18, so it is Boa Tarde. The time is
        /// the server's local time.
        /// </summary>
        public string GetSaudacao() {
            string result;
            if ((Session["Usuario"]) != null) {
                result = "Bom Dia! <br><b>" + Session["Usuario"].ToString() + "</b>";
            } else {
                result = "Bom Dia! <b>Visitante</b>, Bem-vindo(a)";
            }
            DateTime Hora = DateTime.Now;
            if (Hora.Hour > 12) {
                if ((Session["Usuario"]) != null) {
                    result = "Boa Tarde! <br><b>" + Session["Usuario"].ToString() + "</b>";
                } else {
                    result = "Boa Tarde! <b>Visitante</b>, Bem-vindo(a)";
                }
            }

            if (DateTime.Now.Hour > 18) {
                if ((Session["Usuario"]) != null) {
                    result = "Boa Noite! <br><b>" + Session["Usuario"].ToString() + "</b>";
                } else {
                    result = "Boa Noite! <b>Visitante</b>, Bem-vindo(a)";
                }
            }

            return result;
        }

        public TWebUserControl1() {
        }
    }
}
