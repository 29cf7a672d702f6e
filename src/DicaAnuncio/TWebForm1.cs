/*
 * Page whose only server-side work is setting the title element's text on each load, through a
 * Load handler attached in OnInit.
 */
namespace DicaAnuncio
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
		
		protected global::System.Web.UI.WebControls.Image Image1;
		
		private void  InitializeComponent()
		{
			this.Load += new global::System.EventHandler(this.Page_Load);
		}
		
		private void  Page_Load(object sender, EventArgs e)
		{
			this.PageTitulo.InnerText = @"Classificados.example - Onde você anuncia e encontra tudo";
		}

		#region Web Form Designer generated code
		
		/// <summary>
		/// The handler is attached during Init so that it is already in place when the Load event
		/// fires later in the page lifecycle.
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
