/*
 * Mostly static page: on load it sets the title element's text, and its one button sends the user
 * back to Default.aspx.
 */
namespace ComoFunciona
{
	using global::System;
	using global::System.Web;
	using global::System.Web.UI;
	using global::System.Web.UI.WebControls;
	using global::System.Collections;
	using global::System.ComponentModel;
	using global::System.Drawing;
	
	public class TWebForm1 : Page
	{
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl PageTitulo;
		
		protected global::System.Web.UI.WebControls.Button Button2;
		
		private void  InitializeComponent()
		{
			this.Button2.Click += new global::System.EventHandler(this.Button2_Click);
			this.Load += new global::System.EventHandler(this.Page_Load);
		}
		
		private void  Button2_Click(object sender, EventArgs e)
		{
			this.Response.Redirect(@"Default.aspx");
		}
		
		private void  Page_Load(object sender, EventArgs e)
		{
			// Runs on every request, postbacks included, because there is no IsPostBack check.
			this.PageTitulo.InnerText = @"Classificados.example - Onde você anuncia e encontra tudo";
		}

		#region Web Form Designer generated code
		
		/// <summary>
		/// Calling InitializeComponent before base.OnInit attaches the Click and Load handlers
		/// during Init, before those events are raised.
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
