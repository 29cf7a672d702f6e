/*
 * Lists, for each state in cep_uf, how many ads are current (anun_data not before today) and
 * confirmed, and below that the titles of such ads for one state. Page_Load calls
 * MostraAnunciosEstados only on the first request, and that method fills two DataSets through one
 * FbDataAdapter by swapping its select text between fills. The state comes from the Estado query
 * value, with CEARA used when that value is absent, and read errors show a message box instead of
 * propagating.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi.Units;
using Borland.Delphi;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using ControleMessageBox;
using FirebirdSql.Data.FirebirdClient;
using WebControl_AnunLatEsq.Units;
using System.Data.Common;

namespace WebControl_AnunLatEsq
{
    #region Forms
    #region WebUserControl
    [TUnitName("WebControl_AnunLatEsq")]
    public class TWebUserControl1 : System.Web.UI.UserControl
    {
        protected DataGrid DataGridEstados;
        protected DataGrid DataGridVisualiza;
        protected Label LabelEstado;
        protected FbDataAdapter FbDataAdapterEst;
        protected FbConnection FbConnection1;
        protected FbCommand FbCommand1;
        protected FbCommand FbCommand2;
        protected FbCommand FbCommand3;
        protected FbCommand FbCommand4;
        protected DataSet DataSetEst;
        protected DataSet DataSetVisualiza;
        protected MessageBox MessageBox1;
        /// <summary>
        /// Only SelectCommand is given SQL; the insert, update and delete commands stay empty here.
        /// BeginInit and EndInit bracket the DataSet setup, whose locale is pt-BR, and the
        /// connection string comes from the FbConnection1.ConnectionString appSettings key.
        /// </summary>
        private void InitializeComponent()
        {
            this.FbDataAdapterEst = new FbDataAdapter();
            this.FbCommand4 = new FbCommand();
            this.FbCommand2 = new FbCommand();
            this.FbCommand1 = new FbCommand();
            this.FbConnection1 = new FbConnection();
            this.FbCommand3 = new FbCommand();
            this.DataSetEst = new DataSet();
            this.DataSetVisualiza = new DataSet();
            ((System.ComponentModel.ISupportInitialize)(this.DataSetEst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSetVisualiza)).BeginInit();

            this.FbDataAdapterEst.DeleteCommand = this.FbCommand4;
            this.FbDataAdapterEst.InsertCommand = this.FbCommand2;
            this.FbDataAdapterEst.SelectCommand = this.FbCommand1;
            this.FbDataAdapterEst.UpdateCommand = this.FbCommand3;

            this.FbCommand1.CommandText = "select unome, (select count(anun_cod) from anuncios, usuarios where anun_data >= CURRENT_DATE and anun_confirmacao = \'1\' and usuarios.usu_estado = cep_uf.unome and anuncios.usu_cod = usuarios.usu_cod) from cep_uf order by 1";
            this.FbCommand1.Connection = this.FbConnection1;
            this.FbConnection1.ConnectionString = (string)new System.Configuration.AppSettingsReader().GetValue("FbConnection1.ConnectionString", typeof(string));
            this.DataSetEst.DataSetName = "NewDataSet";
            this.DataSetEst.Locale = new System.Globalization.CultureInfo("pt-BR");
            this.DataSetVisualiza.DataSetName = "NewDataSet";
            this.DataSetVisualiza.Locale = new System.Globalization.CultureInfo("pt-BR");
            this.Load += new EventHandler(this.Page_Load);

            ((System.ComponentModel.ISupportInitialize)(this.DataSetEst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSetVisualiza)).EndInit();
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        internal void MostraAnunciosEstados()
        {
            try
            {
                // Reset to the state-count query because the same SelectCommand is rewritten for
                // the ad list below; the scalar subquery yields one count per state row, ordered
                // by state name.
                this.FbDataAdapterEst.SelectCommand.CommandText = "select unome, (select count(anun_cod) from anuncios, usuarios where anun_data >= CURRENT_DATE and anun_confirmacao = \'1\' and usuarios.usu_estado = cep_uf.unome and anuncios.usu_cod = usuarios.usu_cod) from cep_uf order by 1";
                // The connection is never opened here; Fill opens it for the query and closes it
                // again.
                this.FbDataAdapterEst.Fill(this.DataSetEst);
                this.DataGridEstados.DataSource = this.DataSetEst;
                this.DataGridEstados.DataBind();
                // With no Estado query value, the list uses a fixed state literal instead of a
                // parameter.
                if (Borland.Delphi.Units.System.CompareStr(base.Request.QueryString["Estado"], null) == 0)
                {
                    this.FbDataAdapterEst.SelectCommand.CommandText = "select anun_cod, anun_titulo from anuncios, usuarios where anun_data >= CURRENT_DATE and anun_confirmacao = \'1\' and usuarios.usu_estado = \'CEARA\' and anuncios.usu_cod = usuarios.usu_cod order by 1";
                    // Fill adds a table to DataSetVisualiza, which is then bound to the second
                    // grid.
                    this.FbDataAdapterEst.Fill(this.DataSetVisualiza);
                    this.DataGridVisualiza.DataSource = this.DataSetVisualiza;
                    this.DataGridVisualiza.DataBind();
                    this.LabelEstado.Text = "Anúncios em CEARÁ";
                }
                if (Borland.Delphi.Units.System.CompareStr(base.Request.QueryString["Estado"], null) != 0)
                {
                    // The state is bound to the single ? placeholder through ESTADO rather than
                    // spliced into the SQL; only the label text is built from it, HTML-encoded.
                    this.FbDataAdapterEst.SelectCommand.CommandText = "select anun_cod, anun_titulo from anuncios, usuarios where anun_data >= CURRENT_DATE and anun_confirmacao = \'1\' and usuarios.usu_estado = ?" + " and anuncios.usu_cod = usuarios.usu_cod order by 1";
                    this.FbDataAdapterEst.SelectCommand.Parameters.Add(new FbParameter("ESTADO", base.Request.QueryString["Estado"].ToString()));
                    this.FbDataAdapterEst.Fill(this.DataSetVisualiza);
                    this.DataGridVisualiza.DataSource = this.DataSetVisualiza;
                    this.DataGridVisualiza.DataBind();
                    this.LabelEstado.Text = "Anúncios em " + HttpUtility.HtmlEncode(base.Request.QueryString["Estado"].ToString());
                }
            }
            catch (Exception e)
            {
                // Non-Exception throws arrive wrapped and are unwrapped; ExceptObject holds the
                // error only while the message is shown.
                object E = e;
                if (E is RuntimeWrappedException)
                {
                    E = ((RuntimeWrappedException)E).WrappedException;
                }

                Borland.Delphi.Units.System.ExceptObject = E;
                this.MessageBox1.ShowMessage("Erro ao executar a operação de leitura dos dados!");
                Borland.Delphi.Units.System.ExceptObject = null;
            }
        }

        private void Page_Load(object sender, EventArgs e)
        {

            // Postbacks skip the queries entirely, so the database is read once per first render.
            if (!base.IsPostBack)
            {
                this.MostraAnunciosEstados();
            }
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

            static MetaClass()
            {
                Instance = new TWebUserControl1.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWebUserControl1).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                return new TWebUserControl1();
            }
        }
        #endregion

        static TWebUserControl1()
        {
            RuntimeHelpers.RunClassConstructor(typeof(WebControl_AnunLatEsq.Units.WebControl_AnunLatEsq).TypeHandle);
        }
    }
    #endregion
    #endregion

    #region Initialization


    #endregion
}
