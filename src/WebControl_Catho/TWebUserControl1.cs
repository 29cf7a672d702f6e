/*
 * Placeholder user control with no logic of its own: Page_Load is wired but empty, and MetaClass
 * gives a class reference that can create it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi.Units;
using Borland.Delphi;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ControleMessageBox;
using FirebirdSql.Data.FirebirdClient;
using System.Data.Common;
using WebControl_Catho.Units;

namespace WebControl_Catho
{
    #region Forms
    #region WebUserControl
    [TUnitName("WebControl_Catho")]
    public class TWebUserControl1 : System.Web.UI.UserControl
    {
        /// <summary>
        /// The Load handler is attached here, before base.OnInit.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Intentionally empty handler, so loading adds nothing server-side.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
        }

        #region Classes
        [CLSCompliant(false), ComVisible(false)]
        public class MetaClass : Borland.Delphi.TClass
        {
            public static TWebUserControl1.MetaClass Instance;

            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TWebUserControl1).TypeHandle;
            }

            /// <summary>
            /// Sets Instance, then runs TWebUserControl1's class constructor, which forces the
            /// WebControl_Catho unit's initialization.
            /// </summary>
            static MetaClass()
            {
                Instance = new TWebUserControl1.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWebUserControl1).TypeHandle);
            }

            /// <summary>
            /// Each call builds a new control.
            /// </summary>
            public virtual object CreateInstance()
            {
                return new TWebUserControl1();
            }
        }
        #endregion

        /// <summary>
        /// Ensures the unit class's static constructor has run before the control is used.
        /// </summary>
        static TWebUserControl1()
        {
            RuntimeHelpers.RunClassConstructor(typeof(WebControl_Catho.Units.WebControl_Catho).TypeHandle);
        }
    }
    #endregion
    #endregion

    #region Initialization


    #endregion
}
