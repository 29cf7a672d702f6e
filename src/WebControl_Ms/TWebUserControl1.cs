/*
 * User control that, on every load, sets Label1 to fixed HTML for a single 450 by 170 pixel iframe
 * from an external ad service, with scrolling, border and margins turned off.
 */
namespace WebControl_Ms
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
		protected global::System.Web.UI.WebControls.Label Label1;
		
		private void  InitializeComponent()
		{
			this.Load += new global::System.EventHandler(this.Page_Load);
		}
		
		private void  Page_Load(object sender, EventArgs e)
		{
			// Label does not HTML-encode Text, so this string is emitted as a real iframe element;
			// the leading and trailing spaces add whitespace around it.
			this.Label1.Text = @" <iframe src=""http://smartad.mercadolivre.com.br/jm/SmartAd?tool=AFFILIATE_ID&creativity=90201&new=N&ovr=N&bgcol=FFFFFF&brdcol=CCCCCC&txtcol=006600&lnkcol=333333&hvrcol=FF0000&prccol=FF6600&word=Informática&word=Celular&word=Curso&site=MLB""  width=""450"" height=""170"" scrolling=""no"" frameborder=""0"" marginheight=""0"" marginwidth=""0""></iframe> ";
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
