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
		public class ef : Borland.Delphi.TClass
		{
			static public TWebForm1.ef nb;
			public ef()
			{
			  this.FInstanceTypeHandle = typeof(TWebForm1).TypeHandle;
			}
			static ef()
			{
			  nb = new TWebForm1.ef();
			  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWebForm1).TypeHandle);
			}
			public virtual Object __n44d8890f883820620ec58307()
			{
			  Object result = new TWebForm1();
			  return result;
			}
		}

		static TWebForm1()
		{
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
