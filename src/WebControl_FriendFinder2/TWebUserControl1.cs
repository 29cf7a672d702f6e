/*
 * A user control that registers Page_Load for Load in InitializeComponent, which OnInit calls
 * before the base OnInit; the handler does nothing.
 */
namespace WebControl_FriendFinder2 {
    using System;
    using System.Web.UI;

    [Borland.Delphi.TUnitName("WebControl_FriendFinder2")]
    public class TWebUserControl1 : System.Web.UI.UserControl {
        private void InitializeComponent() {
            Load += new EventHandler(Page_Load);
        }

        private void Page_Load(object sender, EventArgs e) {
        }

        protected override void OnInit(EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
    }
}
