/*
 * User control that, on each load, fills Label1 with fixed HTML. The HTML is two iframes, each 285
 * pixels wide, pointing at an external banner service and separated by a line break.
 */
namespace WebControl_FriendFinder1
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
		/// <summary>
		/// Label writes Text without HTML encoding, so the markup set in Page_Load reaches the
		/// browser as real iframe elements.
		/// </summary>
		protected global::System.Web.UI.WebControls.Label Label1;
		
		private void  InitializeComponent()
		{
			this.Load += new global::System.EventHandler(this.Page_Load);
		}
		
		private void  Page_Load(object sender, EventArgs e)
		{
			// The frames differ in height (493 vs 122 pixels), row count (3 vs 1) and thumbnail
			// size. Their query strings are sent exactly as written here.
			this.Label1.Text = @"<iframe style=""vertical-align: middle;"" height=""493"" src=""http://banners.amigos.com/piclist?background_color=%23F3F3F3&banner_title=Conhe%E7a+pessoas+interessantes+em+sua+%E1rea&border_color=%23DCDCDC&grid=2x3&link_color=%230000FF&models=0&p=piclist_links&photo=2%002&pic_border_color=%23000000&pic_border_width=0&pid=AFFILIATE_ID&rollover_header_color=%23fff6cf&rows=3&show_join_link=1&site=ffe&size=2&target=_blank&text_color=%23000000&this_page=banners_member_models_customize&thumb=bigthumb&title_color=%23000000&width=285&iframe=1"" scrolling=""no"" width=""285"" frameborder=""0""></iframe> <br> <iframe style=""vertical-align: middle;"" height=""122"" src=""http://banners.amigos.com/piclist?background_color=%23F3F3F3&banner_title=1Encontre+amigos+em&border_color=%23DCDCDC&find_sex=1&link_color=%230000FF&looking_for_person=2&models=0&p=piclist_links&photo=2%002&pic_border_color=%23000000&pic_border_width=0&pid=AFFILIATE_ID&rollover_header_color=%23fff6cf&rows=1&show_join_link=1&show_title=0&site=ffe&size=2&target=_blank&text_color=%23000000&this_page=banners_member_models_customize&thumb=thumb&title_color=%23000000&width=285&iframe=1"" scrolling=""no"" width=""285"" frameborder=""0""></iframe>";
		}

		#region Web Form Designer generated code
		
		/// <summary>
		/// Wiring in OnInit, before base.OnInit, attaches the Load handler before the Load event
		/// fires.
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
