/*
 * A user control with no server-side behaviour of its own. OnInit only hooks up an empty Load
 * handler, so everything it shows comes from its markup.
 */
namespace WebControl_BannerAnu {
    using System;
    using System.ComponentModel;

    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    [Borland.Delphi.TUnitName("WebControl_BannerAnu")]
    public class TWebUserControl1 : System.Web.UI.UserControl {
        /// <summary>
        /// Runs from OnInit before base.OnInit, so the handler is attached before the Load event
        /// fires.
        /// </summary>
        private void InitializeComponent() {
            Load += new EventHandler(Page_Load);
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
    }
}
