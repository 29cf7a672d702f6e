/*
 * Declares an ASP.NET user control with no behavior beyond an empty Load handler attached in
 * OnInit. Its nested MetaClass keeps one static Instance that can create controls. Its static
 * constructor, together with this control's own, makes sure this type and then the
 * WebControl_AmigosCom unit class are initialized before use.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FirebirdSql.Data.FirebirdClient;
using WebControl_AmigosCom.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
namespace WebControl_AmigosCom
{
	[TUnitName("WebControl_AmigosCom")]
	public class TWebUserControl1 : System.Web.UI.UserControl
	{


		void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class MetaClass : Borland.Delphi.TClass
		{
			public static TWebUserControl1.MetaClass Instance;
			public MetaClass()
			{
			  this.FInstanceTypeHandle = typeof(TWebUserControl1).TypeHandle;
			}
			static MetaClass()
			{
			  Instance = new TWebUserControl1.MetaClass();
			  // Instance is assigned before the outer class constructor runs, so the unit
			  // initialization chain has completed by the time the static constructor returns.
			  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWebUserControl1).TypeHandle);
			}
			public virtual Object CreateInstance()
			{
			  return new TWebUserControl1();
			}
		}

		static TWebUserControl1()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_AmigosCom.Units.WebControl_AmigosCom).TypeHandle);
		}
		public TWebUserControl1()
		{
		}
		#region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }
        #endregion

		private void Page_Load(System.Object sender, System.EventArgs e)
		{
		}
	}
}
