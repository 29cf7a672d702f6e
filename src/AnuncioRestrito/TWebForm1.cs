/*
 * Page that reads the anun_cod query value on every load and offers buttons that only redirect.
 * One button goes to Login.aspx or Anuncio.aspx depending on the session. One forwards the same
 * code to ClassificadosSexo.aspx. One clears the "Privativo" session entry before going to
 * Default.aspx, and the others go there directly.
 */
namespace AnuncioRestrito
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
		protected global::System.Web.UI.WebControls.Button Button1;
		
		protected global::System.Web.UI.WebControls.Button Button3;
		
		protected global::System.Web.UI.WebControls.Button Button2;
		
		protected global::System.Web.UI.WebControls.Button Button4;
		
		protected global::System.Web.UI.WebControls.Button Button5;
		
		/// <summary>
		/// Holds the raw anun_cod query value for the current request only. A new page instance
		/// handles each request, so Page_Load must fill it again before Button5_Click reads it.
		/// </summary>
		internal object Anuncio;
		
		private void  InitializeComponent()
		{
			this.Button1.Click += new global::System.EventHandler(this.Button1_Click);
			this.Button3.Click += new global::System.EventHandler(this.Button3_Click);
			this.Button4.Click += new global::System.EventHandler(this.Button4_Click);
			this.Button5.Click += new global::System.EventHandler(this.Button5_Click);
			this.Button2.Click += new global::System.EventHandler(this.Button2_Click);
			this.Load += new global::System.EventHandler(this.Page_Load);
		}
		
		private void  Button3_Click(object sender, EventArgs e)
		{
			this.Response.Redirect(@"Default.aspx");
		}
		
		private void  Button4_Click(object sender, EventArgs e)
		{
			// Assigning null makes later reads of Session["Privativo"] return null, as though it
			// was never set.
			this.Session[@"Privativo"] = null;
			this.Response.Redirect(@"Default.aspx");
		}
		
		private void  Button2_Click(object sender, EventArgs e)
		{
			this.Response.Redirect(@"Default.aspx");
		}
		
		/// <summary>
		/// Forwards the same anun_cod it received. If the parameter was absent, Anuncio is null and
		/// an empty code is forwarded.
		/// </summary>
		private void  Button5_Click(object sender, EventArgs e)
		{
			this.Response.Redirect(@"ClassificadosSexo.aspx?anun_cod=" + Convert.ToString(this.Anuncio));
		}
		
		private void  Button1_Click(object sender, EventArgs e)
		{
			// Only the absence of the "Usuario" entry is checked; its value is never examined.
			if (this.Session[@"Usuario"] == null)
			{
				this.Response.Redirect(@"Login.aspx");
			}
			else
			{
				this.Response.Redirect(@"Anuncio.aspx");
			}
		}
		
		private void  Page_Load(object sender, EventArgs e)
		{
			this.Anuncio = this.Request.QueryString[@"anun_cod"];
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
