/*
 * Shows one classified ad, chosen by the anun_cod query value, on an ASP.NET page backed by a
 * Firebird database. On the first request Page_Load calls SelecionaAnuncio, which reads the ad
 * joined to its owner's user row and fills the labels, image and contact link. Page_Load then
 * increments the view count read there and writes it back with a second command on the same
 * connection. The reader and the view count live in static fields of the unit class
 * ClassificadosSexo.Units.ClassificadosSexo, so SelecionaAnuncio must run before the increment. If
 * no title ends up in Label1 the visitor is sent to SemAnuncio.aspx, and the buttons redirect to
 * other pages.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi.Units;
using Borland.Delphi;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ControleMessageBox;
using FirebirdSql.Data.FirebirdClient;
using ClassificadosSexo.Units;

namespace ClassificadosSexo
{
    #region Forms
    #region WebForm
    [TUnitName("ClassificadosSexo")]
    public class TWebForm1 : System.Web.UI.Page
    {
        protected HtmlGenericControl PageTitulo;
        protected Button Button1;
        protected Button Button3;
        protected Label Label1;
        protected Label Label2;
        protected System.Web.UI.WebControls.Image Image1;
        protected Label Label3;
        protected Label Label4;
        protected Label Label5;
        protected Label Label6;
        protected Label Label7;
        protected Label Label8;
        protected Label Label9;
        protected LinkButton LinkButton1;
        protected Button Button2;
        /// <summary>
        /// Raw anun_cod query-string value, kept as an object and passed unchanged to the integer
        /// parameters of both commands; it is null when the query lacks the key.
        /// </summary>
        internal object Anuncio;
        protected MessageBox MessageBox1;
        protected FbConnection FbConnection1;
        protected FbCommand FbCommand1;
        protected FbCommand FbCommand6;
        protected FbCommand FbCommandSomaV;

        /// <summary>
        /// Builds the connection and commands and attaches the handlers; it dereferences the button
        /// fields, so those controls must exist before OnInit calls it. The connection string comes
        /// from the FbConnection1.ConnectionString appSettings key, and both commands use
        /// positional ? parameters that later code fills by index.
        /// </summary>
        private void InitializeComponent()
        {
            System.Configuration.AppSettingsReader tmpreader;
            tmpreader = new System.Configuration.AppSettingsReader();
            this.FbConnection1 = new FbConnection();
            this.FbCommand1 = new FbCommand();
            this.FbCommand6 = new FbCommand();
            this.FbCommandSomaV = new FbCommand();

            this.Button1.Click += new EventHandler(this.Button1_Click);
            this.Button3.Click += new EventHandler(this.Button3_Click);
            this.LinkButton1.Click += new EventHandler(this.LinkButton1_Click);
            this.Button2.Click += new EventHandler(this.Button2_Click);
            this.FbConnection1.ConnectionString = (string)tmpreader.GetValue("FbConnection1.ConnectionString", typeof(string));

            this.FbCommand1.CommandText = "select anun_cod, anun_secao, anun_titulo, anun_descricao, anun_imagem, anun_data, anun_visualizacao, usu_nome,usu_cidade,usu_estado,usu_telefone,usu_email from anuncios, usuarios where anuncios.usu_cod = usuarios.usu_cod and anun_cod = ?";
            this.FbCommand1.Connection = this.FbConnection1;
            this.FbCommand1.Parameters.Add(new FbParameter("ANUNCIO", FbDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "anun_cod", DataRowVersion.Current, null));

            this.FbCommandSomaV.CommandText = "UPDATE ANUNCIOS SET ANUN_VISUALIZACAO = ? WHERE (ANUN_COD = ?)";
            this.FbCommandSomaV.Connection = this.FbConnection1;
            this.FbCommandSomaV.Parameters.Add(new FbParameter("VISUALIZACAO", FbDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "anun_visualizacao", DataRowVersion.Current, null));
            this.FbCommandSomaV.Parameters.Add(new FbParameter("COD", FbDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "anun_cod", DataRowVersion.Current, null));

            this.Load += new EventHandler(this.Page_Load);
        }

        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            // Called after the handlers are attached, so the Load event raised later reaches
            // Page_Load.
            base.OnInit(e);
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            // With no Usuario session entry the visitor goes to Login.aspx; with one, to
            // Anuncio.aspx.
            if (Session["Usuario"] == null)
            {
                base.Response.Redirect("Login.aspx");
            }
            else
            {
                base.Response.Redirect("Anuncio.aspx");
            }
        }

        private void Button3_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("Default.aspx");
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("Default.aspx");
        }

        private void LinkButton1_Click(object sender, EventArgs e)
        {
            // Redirects to a mailto URL built from the email shown in LinkButton1 and, as subject,
            // the title in Label1; both are HTML-decoded because SelecionaAnuncio stored them
            // encoded.
            base.Response.Redirect("mailto:" + base.Server.HtmlDecode(this.LinkButton1.Text.ToString()) + "?subject=" + base.Server.HtmlDecode(this.Label1.Text.ToString()));
        }

        internal void SelecionaAnuncio()
        {
            // Opened before either try, so a failure to open is not caught by this method's
            // handler and leaves to the caller.
            this.FbConnection1.Open();
            try
            {
                try
                {
                    this.FbCommand1.Parameters[0].Value = this.Anuncio;
                    // The reader is kept in the shared static field dr, which the finally block
                    // closes.
                    ClassificadosSexo.Units.ClassificadosSexo.dr = this.FbCommand1.ExecuteReader();
                    // Only the first row is used; with no matching row nothing here is set, and
                    // Page_Load's check of Label1 decides what happens next.
                    if (ClassificadosSexo.Units.ClassificadosSexo.dr.Read())
                    {
                        // Every database value is HTML-encoded before display; usu_nome fills both
                        // Label3 and Label8.
                        this.Label1.Text = base.Server.HtmlEncode(ClassificadosSexo.Units.ClassificadosSexo.dr["anun_titulo"].ToString());
                        this.Label2.Text = base.Server.HtmlEncode(ClassificadosSexo.Units.ClassificadosSexo.dr["anun_secao"].ToString());
                        this.Label3.Text = base.Server.HtmlEncode(ClassificadosSexo.Units.ClassificadosSexo.dr["usu_nome"].ToString());
                        this.Label4.Text = base.Server.HtmlEncode(ClassificadosSexo.Units.ClassificadosSexo.dr["usu_cidade"].ToString());
                        this.Label5.Text = base.Server.HtmlEncode(ClassificadosSexo.Units.ClassificadosSexo.dr["usu_estado"].ToString());
                        this.Label8.Text = base.Server.HtmlEncode(ClassificadosSexo.Units.ClassificadosSexo.dr["usu_nome"].ToString());
                        this.Label9.Text = base.Server.HtmlEncode(ClassificadosSexo.Units.ClassificadosSexo.dr["usu_telefone"].ToString());
                        this.LinkButton1.Text = base.Server.HtmlEncode(ClassificadosSexo.Units.ClassificadosSexo.dr["usu_email"].ToString());
                        // The stored view count goes into AnunVisualizado unless CompareStr finds
                        // the column text equal to null, in which case the count restarts at 0 and
                        // Page_Load's increment writes 1.
                        if (Borland.Delphi.Units.System.CompareStr(ClassificadosSexo.Units.ClassificadosSexo.dr["anun_visualizacao"].ToString(), null) != 0)
                        {
                            ClassificadosSexo.Units.ClassificadosSexo.AnunVisualizado = Convert.ToInt32(ClassificadosSexo.Units.ClassificadosSexo.dr["anun_visualizacao"]);
                        }
                        if (Borland.Delphi.Units.System.CompareStr(ClassificadosSexo.Units.ClassificadosSexo.dr["anun_visualizacao"].ToString(), null) == 0)
                        {
                            ClassificadosSexo.Units.ClassificadosSexo.AnunVisualizado = 0;
                        }
                        ClassificadosSexo.Units.ClassificadosSexo.DataVencimento = Convert.ToDateTime(ClassificadosSexo.Units.ClassificadosSexo.dr["anun_data"]);
                        // Today's date, round-tripped through its short-date text so the time of
                        // day is dropped before the difference below is taken.
                        ClassificadosSexo.Units.ClassificadosSexo.DataAtual = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                        this.Label6.Text = Convert.ToDouble(ClassificadosSexo.Units.ClassificadosSexo.DataVencimento - ClassificadosSexo.Units.ClassificadosSexo.DataAtual).ToString() + " Dia(s)";
                        if (Convert.ToDouble(ClassificadosSexo.Units.ClassificadosSexo.DataVencimento - ClassificadosSexo.Units.ClassificadosSexo.DataAtual) == 1f)
                        {
                            this.Label6.Text = Convert.ToDouble(ClassificadosSexo.Units.ClassificadosSexo.DataVencimento - ClassificadosSexo.Units.ClassificadosSexo.DataAtual).ToString() + " Dia(s)";
                        }
                        // Label7 receives markup: only the description is encoded, while the
                        // wrapping div that hides horizontal overflow is emitted as HTML.
                        this.Label7.Text = "<div style=\"overflow-x: hidden; width:439\">" + base.Server.HtmlEncode(ClassificadosSexo.Units.ClassificadosSexo.dr["anun_descricao"].ToString()) + "</div>";
                        // The image URL is used as stored; if CompareStr finds it equal to null, a
                        // default image is shown instead.
                        this.Image1.ImageUrl = ClassificadosSexo.Units.ClassificadosSexo.dr["anun_imagem"].ToString();
                        if (Borland.Delphi.Units.System.CompareStr(ClassificadosSexo.Units.ClassificadosSexo.dr["anun_imagem"].ToString(), null) == 0)
                        {
                            this.Image1.ImageUrl = "imagens/velleria_100_imagem.gif";
                        }
                    }
                }
                finally
                {
                    // Runs even when reading throws: dr is closed if set, then the connection, all
                    // before the catch shows its message.
                    if (ClassificadosSexo.Units.ClassificadosSexo.dr != null)
                    {
                        ClassificadosSexo.Units.ClassificadosSexo.dr.Close();
                    }
                    this.FbConnection1.Close();
                }
            }
            catch (Exception ne)
            {
                object E = ne;
                // Non-Exception throws arrive wrapped, so the inner object is unwrapped;
                // ExceptObject holds it only while the message box is shown and is cleared
                // afterwards.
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
            this.PageTitulo.InnerText = "Velleria.example - Onde você anuncia e encontra tudo";
            // Read on every request, postbacks included, though only the first request uses it.
            this.Anuncio = base.Request.QueryString["anun_cod"];
            if (!base.IsPostBack)
            {
                this.SelecionaAnuncio();
                // Incremented after the read, e.g. a stored 41 becomes 42, which the update then
                // writes for the same anun_cod.
                ClassificadosSexo.Units.ClassificadosSexo.AnunVisualizado++;
                this.FbConnection1.Open();
                try
                {
                    try
                    {
                        this.FbCommandSomaV.Parameters[1].Value = this.Anuncio;
                        // The count is sent as text to the Integer parameter VISUALIZACAO; COD
                        // gets the same anun_cod used for the read.
                        this.FbCommandSomaV.Parameters[0].Value = ClassificadosSexo.Units.ClassificadosSexo.AnunVisualizado.ToString();
                        this.FbCommandSomaV.ExecuteNonQuery();
                    }
                    finally
                    {
                        this.FbConnection1.Close();
                    }
                }
                catch (Exception ne)
                {
                    object E = ne;
                    if (E is RuntimeWrappedException)
                    {
                        E = ((RuntimeWrappedException)E).WrappedException;
                    }

                    Borland.Delphi.Units.System.ExceptObject = E;
                    this.MessageBox1.ShowMessage("Erro ao executar a operação de gravação dos dados!");
                    Borland.Delphi.Units.System.ExceptObject = null;
                }
            }
            // Checked on postbacks too; when the trimmed title compares equal to null under
            // CompareStr, as when the read found no row, the visitor is redirected to
            // SemAnuncio.aspx.
            if (Borland.Delphi.Units.System.CompareStr(this.Label1.Text.ToString().Trim(), null) == 0)
            {
                base.Response.Redirect("SemAnuncio.aspx");
            }
        }

        #region Classes
        [CLSCompliant(false), ComVisible(false)]
        public class MetaClass : Borland.Delphi.TClass
        {
            /// <summary>
            /// Single shared class-reference object; the static constructor below creates it.
            /// </summary>
            public static TWebForm1.MetaClass Instance;
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TWebForm1).TypeHandle;
            }

            /// <summary>
            /// Sets Instance, then forces TWebForm1's class constructor, so touching the MetaClass
            /// also runs the unit initialization chain.
            /// </summary>
            static MetaClass()
            {
                Instance = new TWebForm1.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWebForm1).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                return new TWebForm1();
            }
        }
        #endregion

        /// <summary>
        /// Forces the unit class's static constructor to run first, so that unit's class
        /// constructor has run before any page code uses its shared fields.
        /// </summary>
        static TWebForm1()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ClassificadosSexo.Units.ClassificadosSexo).TypeHandle);
        }
    }
    #endregion
    #endregion

    #region Initialization
    #endregion
}
