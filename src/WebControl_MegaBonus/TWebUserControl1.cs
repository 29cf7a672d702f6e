/*
 * User control holding a single image button. Clicking it redirects the browser to a fixed
 * external URL, and its Load handler does nothing.
 */
namespace WebControl_MegaBonus
{
	using global::System;
	using global::System.Web;
	using global::System.Web.UI;
	using global::System.Web.UI.WebControls;
	using global::System.Collections;
	using global::System.ComponentModel;
	using global::System.Drawing;
	
	public class TWebUserControl1 : UserControl
	{
		protected global::System.Web.UI.WebControls.ImageButton ImageButton1;

		private void  InitializeComponent()
		{
			this.ImageButton1.Click += new global::System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Load += new global::System.EventHandler(this.Page_Load);
		}
		
		/// <summary>
		/// Response.Redirect sends the browser a redirect to this absolute URL and, by default,
		/// ends processing of the current request.
		/// </summary>
		private void  ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			this.Response.Redirect(@"http://www.unibanco.com.br/megabonus/per/index.asp?selected=154300");
		}
		
		private void  Page_Load(object sender, EventArgs e)
		{
		}

		#region Web Form Designer generated code
		
		override protected void  OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		#endregion
	}
}
