/*
 * Page with a title, a grid and two buttons. One button sends users who have a session login to
 * Anuncio.aspx and everyone else to Login.aspx; the other returns to Default.aspx.
 */
namespace SemAnuncio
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
		
		protected global::System.Web.UI.WebControls.Button Button1;
		
		protected global::System.Web.UI.WebControls.DataGrid DataGrid1;
		
		protected global::System.Web.UI.WebControls.Button Button2;
		
		private void  InitializeComponent()
		{
			this.Button1.Click += new global::System.EventHandler(this.Button1_Click);
			this.Button2.Click += new global::System.EventHandler(this.Button2_Click);
			this.Load += new global::System.EventHandler(this.Page_Load);
		}
		
		private void  Button1_Click(object sender, EventArgs e)
		{
			// A user counts as logged in whenever the "Usuario" entry exists, whatever its value.
			if (this.Session[@"Usuario"] == null)
			{
				this.Response.Redirect(@"Login.aspx");
			}
			else
			{
				this.Response.Redirect(@"Anuncio.aspx");
			}
		}
		
		private void  Button2_Click(object sender, EventArgs e)
		{
			this.Response.Redirect(@"Default.aspx");
		}
		
		private void  Page_Load(object sender, EventArgs e)
		{
			this.PageTitulo.InnerText = @"Classificados.example - Onde você anuncia e encontra tudo";
		}

		#region Web Form Designer generated code
		
		/// <summary>
		/// The handlers are attached before base.OnInit, so the Load and Click events find them
		/// when they are raised.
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
