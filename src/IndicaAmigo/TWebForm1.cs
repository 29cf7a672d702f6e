/*
 * Declares an ASP.NET page whose only wired behavior is an empty Load handler, plus the Delphi
 * metaclass plumbing. OnInit attaches Page_Load, and the nested MetaClass keeps a singleton that
 * can create pages. The static constructors chain, so touching the metaclass first initializes
 * this page type and then the IndicaAmigo unit class.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IndicaAmigo.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
namespace IndicaAmigo
{
	[TUnitName("IndicaAmigo")]
	public class TWebForm1 : System.Web.UI.Page
	{

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class MetaClass : Borland.Delphi.TClass
		{
			public static TWebForm1.MetaClass Instance;
			public MetaClass()
			{
			  this.FInstanceTypeHandle = typeof(TWebForm1).TypeHandle;
			}
			static MetaClass()
			{
			  Instance = new TWebForm1.MetaClass();
			  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWebForm1).TypeHandle);
			}
			public virtual Object CreateInstance()
			{
			  return new TWebForm1();
			}
		}

		static TWebForm1()
		{
			// Forces the unit class's static initialization before any instance of this page is
			// used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IndicaAmigo.Units.IndicaAmigo).TypeHandle);
		}
		public TWebForm1()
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
