/*
 * User control with no server-side behavior. Its Load handler is empty, so anything it displays is
 * defined outside this class.
 */
namespace WebControl_Google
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
		private void  InitializeComponent()
		{
			this.Load += new global::System.EventHandler(this.Page_Load);
		}
		
		private void  Page_Load(object sender, EventArgs e)
		{
		}

		#region Web Form Designer generated code
		
		/// <summary>
		/// InitializeComponent only attaches the empty Load handler.
		/// </summary>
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
