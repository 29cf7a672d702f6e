/*
 * Lets a logged-in user list, create, edit and delete their own ads in the Firebird ANUNCIOS
 * table, with an optional uploaded image and an RSS file rewritten after each save.
 * InitializeComponent, called from OnInit, builds the SQL commands and wires the handlers. Load
 * then copies the user code from session into Codigo and the anun_cod query value into Anuncio,
 * and every later handler reads these fields. On a first request the user's ads are bound to the
 * grid, and when an ad code is present LerDados fills the form and checks ownership. Save, image
 * removal and delete all run through ExecutarCommand, which fills the parameters from the form,
 * handles the upload, runs the statement and, except after a delete, rewrites the feed before
 * redirecting to Anuncio.aspx.
 */
namespace Anuncio
{
  using System;
  using System.Configuration;
  using System.Data;
  using System.Drawing;
  using System.Text;
  using System.Web;
  using System.Web.UI;
  using System.Web.UI.HtmlControls;
  using System.Web.UI.WebControls;
  using global::Anuncio.Units;
  using ControleMessageBox;
  using FirebirdSql.Data.FirebirdClient;
  using System.IO;
  using Borland.Delphi;
  using Borland.Vcl.Units;


	[TUnitName("Anuncio")]
	public class TWebForm1 : global::System.Web.UI.Page
	{
    protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitulo;
    protected System.Web.UI.WebControls.TextBox TextTitulo;
    protected System.Web.UI.WebControls.TextBox TextMail;
    protected System.Web.UI.WebControls.Button ButSalvar;
    protected System.Web.UI.WebControls.Image ImageAnuncio;
    protected System.Web.UI.WebControls.Button ButAlterarDados;
    protected ControleMessageBox.MessageBox MessageBox1;
    protected System.Web.UI.WebControls.DataGrid DataGrid1;
    protected System.Web.UI.HtmlControls.HtmlInputFile file1;
    protected System.Web.UI.WebControls.Button ButExcluirImg;
    /// <summary>
    /// FbDataAdapter1 never fills anything; it only holds the select, insert, update and delete
    /// commands for a single ad, which LerDados and ExecutarCommand run directly. FbDataAdapter2 is
    /// the one that fills DataSet1 for the grid.
    /// </summary>
    protected FirebirdSql.Data.FirebirdClient.FbDataAdapter FbDataAdapter1;
    protected FirebirdSql.Data.FirebirdClient.FbConnection FbConnection1;
    protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand4;
    protected System.Data.DataSet DataSet1;
    protected FirebirdSql.Data.FirebirdClient.FbDataAdapter FbDataAdapter2;
    protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand8;
    protected System.Web.UI.WebControls.Button ButCancelar;
    protected System.Web.UI.WebControls.Button ButExcluir;
    protected System.Web.UI.WebControls.Button Button2;
    protected System.Web.UI.WebControls.DropDownList DropDownList;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected System.Web.UI.WebControls.DropDownList DropDownListDias;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
    protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand1;
    protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand2;
    protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand3;
    protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand5;
    protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand6;
    protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand7;
    protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand9;
    protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand10;
    protected System.Web.UI.WebControls.Button ButNovo;
    protected System.Web.UI.WebControls.ImageButton ImageButton1;
    /// <summary>
    /// Counts how many of the user's ads already have a given uppercased title, using two
    /// positional parameters filled in order: user code first, then title.
    /// </summary>
    protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommandVerifica;
    protected System.Web.UI.WebControls.CheckBox CheckBox1;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label Label2;
    protected FreeTextBoxControls.FreeTextBox FreeTextBoxDesc;
    /// <summary>
    /// Logged-in user's code, copied from Session["Codigo"] on every Load; it is the value written
    /// to USU_COD and matched against it on update and delete.
    /// </summary>
    internal object Codigo;
    /// <summary>
    /// Ad code from the anun_cod query value, or null when the page is creating a new ad. Because
    /// this field shares its name with the namespace, the class uses global:: to reach the
    /// Anuncio.Units.Anuncio type.
    /// </summary>
    internal object Anuncio;


    private void InitializeComponent()
    {
        AppSettingsReader configurationAppSettings = new AppSettingsReader();
        this.FbCommand1 = new FirebirdSql.Data.FirebirdClient.FbCommand();
        this.FbCommand2 = new FirebirdSql.Data.FirebirdClient.FbCommand();
        this.FbCommand3 = new FirebirdSql.Data.FirebirdClient.FbCommand();
        this.FbCommand4 = new FirebirdSql.Data.FirebirdClient.FbCommand();
        this.FbCommand5 = new FirebirdSql.Data.FirebirdClient.FbCommand();
        this.FbCommand6 = new FirebirdSql.Data.FirebirdClient.FbCommand();
        this.FbCommand7 = new FirebirdSql.Data.FirebirdClient.FbCommand();
        this.FbCommand8 = new FirebirdSql.Data.FirebirdClient.FbCommand();
        this.FbCommand9 = new FirebirdSql.Data.FirebirdClient.FbCommand();
        this.FbCommand10 = new FirebirdSql.Data.FirebirdClient.FbCommand();
        this.FbCommandVerifica = new FirebirdSql.Data.FirebirdClient.FbCommand();
        this.FbConnection1 = new FirebirdSql.Data.FirebirdClient.FbConnection();
        this.DataSet1 = new System.Data.DataSet();
        this.FbDataAdapter1 = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
        this.FbDataAdapter2 = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
        ((System.ComponentModel.ISupportInitialize)(this.DataSet1)).BeginInit();
        this.DropDownList.SelectedIndexChanged += new System.EventHandler(this.DropDownList_SelectedIndexChanged);
        this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
        this.ButExcluirImg.Click += new System.EventHandler(this.ButExcluirImg_Click);
        this.ButNovo.Click += new System.EventHandler(this.ButNovo_Click);
        this.ButSalvar.Click += new System.EventHandler(this.ButSalvar_Click);
        this.ButExcluir.Click += new System.EventHandler(this.ButExcluir_Click);
        this.ButAlterarDados.Click += new System.EventHandler(this.ButAlterarDados_Click);
        this.ButCancelar.Click += new System.EventHandler(this.ButCancelar_Click);
        this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
        this.Button2.Click += new System.EventHandler(this.Button2_Click);
        this.Load += new System.EventHandler(this.TWebForm1_Load);
        this.FbCommand2.CommandText = "select anun_cod, anun_secao, anun_titulo, anun_descricao, anun_imagem, usu_cod, an" +
    "un_data, anun_confirmacao from anuncios where usu_cod = @p1 order by 2";
        this.FbCommand2.Connection = this.FbConnection1;
        this.FbCommand2.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p1", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "usu_cod", System.Data.DataRowVersion.Current, null));
        this.FbCommand4.CommandText = "DELETE FROM ANUNCIOS WHERE (ANUN_COD = @p1)";
        this.FbCommand4.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p1", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ANUN_COD", System.Data.DataRowVersion.Original, null));
        this.FbCommand10.CommandText = "DELETE FROM ANUNCIOS WHERE (ANUN_COD = @p1 AND USU_COD = @p6)";
        this.FbCommand10.Connection = this.FbConnection1;
        this.FbCommand10.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p1", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ANUN_COD", System.Data.DataRowVersion.Original, null));
        this.FbCommand10.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p6", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "USU_COD", System.Data.DataRowVersion.Original, null));
        this.FbCommand7.CommandText = "INSERT INTO ANUNCIOS (ANUN_SECAO,ANUN_TITULO,ANUN_DESCRICAO,ANUN_IMAGEM,USU_COD,AN" +
    "UN_DATA,ANUN_CONFIRMACAO) VALUES (@p2,@p3,@p4,@p5,@p6,@p7,@p8)";
        this.FbCommand7.Connection = this.FbConnection1;
        this.FbCommand7.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p2", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 30, System.Data.ParameterDirection.Input, true, ((byte)(0)), ((byte)(0)), "ANUN_SECAO", System.Data.DataRowVersion.Current, null));
        this.FbCommand7.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p3", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 40, System.Data.ParameterDirection.Input, true, ((byte)(0)), ((byte)(0)), "ANUN_TITULO", System.Data.DataRowVersion.Current, null));
        this.FbCommand7.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p4", FirebirdSql.Data.FirebirdClient.FbDbType.Text, 0, System.Data.ParameterDirection.Input, true, ((byte)(0)), ((byte)(0)), "ANUN_DESCRICAO", System.Data.DataRowVersion.Current, null));
        this.FbCommand7.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p5", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 250, System.Data.ParameterDirection.Input, true, ((byte)(0)), ((byte)(0)), "ANUN_IMAGEM", System.Data.DataRowVersion.Current, null));
        this.FbCommand7.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p6", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 4, System.Data.ParameterDirection.Input, true, ((byte)(0)), ((byte)(0)), "USU_COD", System.Data.DataRowVersion.Current, null));
        this.FbCommand7.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p7", FirebirdSql.Data.FirebirdClient.FbDbType.Date, 0, System.Data.ParameterDirection.Input, true, ((byte)(0)), ((byte)(0)), "ANUN_DATA", System.Data.DataRowVersion.Current, null));
        this.FbCommand7.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p8", FirebirdSql.Data.FirebirdClient.FbDbType.Char, 1, System.Data.ParameterDirection.Input, true, ((byte)(0)), ((byte)(0)), "ANUN_CONFIRMACAO", System.Data.DataRowVersion.Current, null));
        this.FbCommand1.CommandText = "select anun_cod, anun_secao, anun_titulo, anun_descricao, anun_imagem, usu_cod, an" +
    "un_data, anun_confirmacao from anuncios where anun_cod = @p1";
        this.FbCommand1.Connection = this.FbConnection1;
        this.FbCommand1.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p1", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "anun_cod", System.Data.DataRowVersion.Current, null));
        this.FbCommand9.CommandText = "UPDATE ANUNCIOS SET ANUN_SECAO = @p2,ANUN_TITULO = @p3,ANUN_DESCRICAO = @p4,ANUN_I" +
    "MAGEM = @p5,USU_COD = @p6,ANUN_DATA = @p7,ANUN_CONFIRMACAO = @p8 WHERE (ANUN_COD =" +
    " @p1 AND USU_COD = @p9)";
        this.FbCommand9.Connection = this.FbConnection1;
        this.FbCommand9.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p1", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ANUN_COD", System.Data.DataRowVersion.Current, null));
        this.FbCommand9.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p2", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 30, System.Data.ParameterDirection.Input, true, ((byte)(0)), ((byte)(0)), "ANUN_SECAO", System.Data.DataRowVersion.Current, null));
        this.FbCommand9.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p3", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 40, System.Data.ParameterDirection.Input, true, ((byte)(0)), ((byte)(0)), "ANUN_TITULO", System.Data.DataRowVersion.Current, null));
        this.FbCommand9.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p4", FirebirdSql.Data.FirebirdClient.FbDbType.Text, 0, System.Data.ParameterDirection.Input, true, ((byte)(0)), ((byte)(0)), "ANUN_DESCRICAO", System.Data.DataRowVersion.Current, null));
        this.FbCommand9.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p5", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 250, System.Data.ParameterDirection.Input, true, ((byte)(0)), ((byte)(0)), "ANUN_IMAGEM", System.Data.DataRowVersion.Current, null));
        this.FbCommand9.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p6", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 4, System.Data.ParameterDirection.Input, true, ((byte)(0)), ((byte)(0)), "USU_COD", System.Data.DataRowVersion.Current, null));
        this.FbCommand9.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p7", FirebirdSql.Data.FirebirdClient.FbDbType.Date, 0, System.Data.ParameterDirection.Input, true, ((byte)(0)), ((byte)(0)), "ANUN_DATA", System.Data.DataRowVersion.Current, null));
        this.FbCommand9.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p8", FirebirdSql.Data.FirebirdClient.FbDbType.Char, 1, System.Data.ParameterDirection.Input, true, ((byte)(0)), ((byte)(0)), "ANUN_CONFIRMACAO", System.Data.DataRowVersion.Current, null));
        this.FbCommand9.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p9", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "USU_COD", System.Data.DataRowVersion.Original, null));
        this.FbCommandVerifica.CommandText = "select count(1) from anuncios where usu_cod = ? and upper(anun_titulo) = ?";
        this.FbCommandVerifica.Connection = this.FbConnection1;
        this.FbCommandVerifica.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("USUARIO", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "usu_cod", System.Data.DataRowVersion.Current, null));
        this.FbCommandVerifica.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("TITULO", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 40, "anun_titulo"));
        this.FbConnection1.ConnectionString = (string)configurationAppSettings.GetValue("FbConnection1.ConnectionString", typeof(string));
        this.DataSet1.DataSetName = "NewDataSet";
        this.DataSet1.Locale = new System.Globalization.CultureInfo("pt-BR");
        this.FbDataAdapter1.DeleteCommand = this.FbCommand10;
        this.FbDataAdapter1.InsertCommand = this.FbCommand7;
        this.FbDataAdapter1.SelectCommand = this.FbCommand1;
        this.FbDataAdapter1.UpdateCommand = this.FbCommand9;
        this.FbDataAdapter2.DeleteCommand = this.FbCommand6;
        this.FbDataAdapter2.InsertCommand = this.FbCommand3;
        this.FbDataAdapter2.SelectCommand = this.FbCommand2;
        this.FbDataAdapter2.UpdateCommand = this.FbCommand5;
        ((System.ComponentModel.ISupportInitialize)(this.DataSet1)).EndInit();
    }


    /// <summary>
    /// ASP.NET raises Load before the button and grid events, so Codigo and Anuncio are always
    /// filled here before any handler reads them.
    /// </summary>
    private void TWebForm1_Load(object sender, System.EventArgs e)
    {
        PageTitulo.InnerText = "Classificados.example - Onde você anuncia e encontra tudo";
        // With no Session["Usuario"] the request is sent to the login page, and Response.Redirect
        // ends the response, so nothing below runs without a session.
        if (Session["Usuario"] == null)
            {
                Response.Redirect("Login.aspx");
            }
        else
            {
                Codigo = Session["Codigo"];
            }
        // Only a non-empty anun_cod switches the page into edit mode; a missing or empty value
        // leaves Anuncio null, meaning a new ad.
        if (!(string.IsNullOrEmpty(Request.QueryString["anun_cod"])))
            {
                Anuncio = Request.QueryString["anun_cod"];
            }
        // The grid binding and the visibility settings are made only on the first request. On
        // postbacks the controls keep their state, including ImageUrl, from view state.
        if (!(IsPostBack))
            {
                SelecionaAnuncios();
                ImageAnuncio.Visible = false;
                ButExcluirImg.Visible = false;
                ButExcluir.Visible = false;
                ButNovo.Visible = false;
                CheckBox1.Visible = false;
                // Edit mode: the form is filled from the database and the controls for a new ad,
                // the image, date renewal and deletion are shown. Delete-image is shown only when
                // the record actually had an image path.
                if (!(Anuncio == null))
                    {
                        LerDados();
                        ButNovo.Visible = true;
                        ImageAnuncio.Visible = true;
                        CheckBox1.Visible = true;
                        if (!(string.IsNullOrEmpty(ImageAnuncio.ImageUrl)))
                            {
                                ButExcluirImg.Visible = true;
                            }
                        ButExcluir.Visible = true;
                    }
                // An ad with no stored image shows a fixed default image path instead. Later code
                // compares ImageUrl against this exact string to tell "no image" apart from a real
                // upload.
                if (string.IsNullOrEmpty(ImageAnuncio.ImageUrl))
                    {
                        ImageAnuncio.ImageUrl = "imagens/velleria_sem_imagem.gif";
                    }
                // The default image must never be offered for deletion, because
                // ButExcluirImg_Click would remove that shared file from disk.
                if (string.Equals(ImageAnuncio.ImageUrl, "imagens/velleria_sem_imagem.gif"))
                    {
                        ButExcluirImg.Visible = false;
                    }
            }
    }


    private void ButExcluirImg_Click(object sender, System.EventArgs e)
    {
        // MapPath turns the stored relative URL into a physical path on the server.
        global::Anuncio.Units.Anuncio.Arq = Server.MapPath(ImageAnuncio.ImageUrl);
        if (System.IO.File.Exists(global::Anuncio.Units.Anuncio.Arq))
            {
                System.IO.File.Delete(global::Anuncio.Units.Anuncio.Arq);
                // With ImageUrl null, ExecutarCommand finds it unequal to the default path and
                // writes null into @p5, so the column is cleared.
                ImageAnuncio.ImageUrl = null;
                Session["ImagemAnuncio"] = "Excluir";
                this.ExecutarCommand(FbDataAdapter1.UpdateCommand);
            }
        else
            {
                MessageBox1.ShowMessage("Não existe imagem para exclusão!");
            }
    }


    /// <summary>
    /// Saves the form. A new ad (Anuncio null) is inserted after a duplicate-title check. An
    /// existing ad is updated, repeating the check only when its title changed. A duplicate shows a
    /// message and returns before anything is written.
    /// </summary>
    private void ButSalvar_Click(object sender, System.EventArgs e)
    {
        FirebirdSql.Data.FirebirdClient.FbDataReader LRegs;
        if (Anuncio == null)
            {
                FbConnection1.Open();
                try
                    {
                        // Titles are compared uppercased, matching how ExecutarCommand stores
                        // them. For example, "Bike" and an existing "BIKE" count as the same
                        // title.
                        FbCommandVerifica.Parameters[0].Value = Codigo.ToString();
                        FbCommandVerifica.Parameters[1].Value = TextTitulo.Text.ToUpper();
                        LRegs = FbCommandVerifica.ExecuteReader();
                        // Firebird names the count(1) column COUNT. Any non-zero count means the
                        // user already has an ad with this title.
                        if (LRegs.Read() && Convert.ToInt32(LRegs["COUNT"].ToString(), null) != 0)
                            {
                                MessageBox1.ShowMessage("Título já existente! Não é permitido títulos repetidos. Informe outro nome para o título deste anúncio.");
                                return;
                            }
                    }
                finally
                    {
                        // The finally block closes the connection even when the duplicate branch
                        // returns early.
                        FbConnection1.Close();
                    }
                // Records in session which kind of change was made; the text differs for insert
                // and update.
                Session["Mail"] = "Velleria - Cadastro Efetuado";
                this.ExecutarCommand(FbDataAdapter1.InsertCommand);
            }
        else
            {
                // string.Compare returns zero for equal strings, so Convert.ToBoolean of it is
                // true only when they differ. The check runs only when the uppercased title
                // differs from the title LerDados kept in Session["TituloAnuncio"]. Keeping the
                // ad's own title therefore does not count as a duplicate of itself.
                if (Convert.ToBoolean(string.Compare(TextTitulo.Text.ToUpper(), Session["TituloAnuncio"].ToString())))
                    {
                        FbConnection1.Open();
                        try
                            {
                                FbCommandVerifica.Parameters[0].Value = Codigo.ToString();
                                FbCommandVerifica.Parameters[1].Value = TextTitulo.Text.ToUpper();
                                LRegs = FbCommandVerifica.ExecuteReader();
                                if (LRegs.Read() && Convert.ToInt32(LRegs["COUNT"].ToString(), null) != 0)
                                    {
                                        MessageBox1.ShowMessage("Título já existente! Não é permitido títulos repetidos. Informe outro nome para o título deste anúncio.");
                                        return;
                                    }
                            }
                        finally
                            {
                                FbConnection1.Close();
                            }
                    }
                // The update's WHERE clause also matches @p9 against USU_COD, which
                // ExecutarCommand sets to Codigo.
                Session["Mail"] = "Velleria - Alteração de Cadastro";
                this.ExecutarCommand(FbDataAdapter1.UpdateCommand);
            }
    }


    /// <summary>
    /// Removes the ad's image file unless it is the shared default, then deletes the row.
    /// ExecutarCommand redirects after a successful delete.
    /// </summary>
    private void ButExcluir_Click(object sender, System.EventArgs e)
    {
        if (!(string.Equals(ImageAnuncio.ImageUrl, "imagens/velleria_sem_imagem.gif")))
            {
                System.IO.File.Delete(Server.MapPath(ImageAnuncio.ImageUrl));
            }
        // The delete statement uses only @p1 (the ad code) and @p6 (the user code); the form
        // fields are not read for it.
        this.ExecutarCommand(FbDataAdapter1.DeleteCommand);
    }


    /// <summary>
    /// Sends the user to their own profile page, identified by Codigo.
    /// </summary>
    private void ButAlterarDados_Click(object sender, System.EventArgs e)
    {
        if (Session["Usuario"] == null)
            {
                Response.Redirect("Login.aspx");
            }
        else
            {
                Response.Redirect("Usuario.aspx?usu_cod=" + Codigo.ToString());
            }
    }


    /// <summary>
    /// Clearing Session["Usuario"] makes the next Load of this page redirect to the login page.
    /// </summary>
    private void ButCancelar_Click(object sender, System.EventArgs e)
    {
        Session["Usuario"] = null;
        Response.Redirect("Default.aspx");
    }


    /// <summary>
    /// The grid is refilled and rebound after the page index changes, because its data is not kept
    /// between requests here.
    /// </summary>
    private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
    {
        DataGrid1.CurrentPageIndex = e.NewPageIndex;
        SelecionaAnuncios();
    }


    /// <summary>
    /// Returns to the home page without changing the session.
    /// </summary>
    private void Button2_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("Default.aspx");
    }


    /// <summary>
    /// Reloading Anuncio.aspx without anun_cod leaves Anuncio null, which opens an empty form for a
    /// new ad.
    /// </summary>
    private void ButNovo_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("Anuncio.aspx");
    }


    /// <summary>
    /// Registers a client script that opens DicaAnuncio.aspx in a separate window of fixed size
    /// when the response loads. The script text is built in Anuncio.Units.Anuncio.script.
    /// </summary>
    private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        global::Anuncio.Units.Anuncio.script = new StringBuilder();
        global::Anuncio.Units.Anuncio.script.Append("<script language=\"JavaScript\">");
        global::Anuncio.Units.Anuncio.script.Append("window.open(\"DicaAnuncio.aspx\", \"\",");
        global::Anuncio.Units.Anuncio.script.Append("\"resizable=no, menubar=no, scrollbars=yes, width= 590, height= 425\")");
        global::Anuncio.Units.Anuncio.script.Append("</script>");
        // The key "client" makes the block register only once per page, even if this runs more
        // than once.
        RegisterClientScriptBlock("client", global::Anuncio.Units.Anuncio.script.ToString());
    }


    /// <summary>
    /// Changes the notices in Label1 and Label2 according to the chosen section. The two conditions
    /// are exact opposites, so exactly one branch runs.
    /// </summary>
    private void DropDownList_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // string.Compare is zero when the selected text equals "SEXO - Profissionais", so the
        // negated conversion picks that section.
        if (!(Convert.ToBoolean(string.Compare(DropDownList.SelectedItem.Text, "SEXO - Profissionais"))))
            {
                // The format fills {0} with the selected section text and {1} with the current
                // request's host and port, used to build the link to TermoPoliticaUso.aspx.
                Label1.Text = string.Format(@" <table border=""0"" cellpadding=""0"" cellspacing=""0"" style=""border-collapse: collapse"" bordercolor=""#111111"" width=""450"" id=""AutoNumber1"">  <tr>    <td valign=""bottom"">      <p style=""margin-top: 0; margin-bottom: 0""><b><font face=""Tahoma"" size=""2"">        Está vetado e proibido apresentar, produzir, vender, fornecer, divulgar e        publicar conteúdos de:</font></b></td>  </tr>  <tr>    <td>      <ul style=""color: #FF3300"">        <li>          <p style=""margin-top: 0; margin-bottom: 0""><font face=""Tahoma"" size=""1"">            <font color=""#333333"">Pedofilia, pornografia infantil, ou qualquer tipo            de produto que exponha menores de idade.</font> </font></li>        <li>          <p style=""margin-top: 0; margin-bottom: 0"">            <font face=""Tahoma"" size=""1"" color=""#333333"">            Sexo forçado, violações, filmes &quot;snuff&quot;.</font></li>        <li>          <p style=""margin-top: 0; margin-bottom: 0"">            <font face=""Tahoma"" size=""1"" color=""#333333"">Filmes ou fotografias            que tenham sido realizadas de forma ilegal ou sem a            autorização.</font></li>        <li>          <p style=""margin-top: 0; margin-bottom: 0"">            <font face=""Tahoma"" size=""1"" color=""#333333"">Anúncios com material            adulto que não seja na cessão especifica ({0}).</font></li>        <li>          <p style=""margin-top: 0; margin-bottom: 0"">            <font face=""Tahoma"" size=""1""><font color=""#333333"">Publicações que            violem as normas de conduta exigidas no </font>            <a target=""_blank"" href=""http://{1}/TermoPoliticaUso.aspx"">            Termo da Política de Uso</a><font color=""#333333"">.</font></font></li> </ul>    </td>  </tr>  <tr>    <td valign=""top"">      <p style=""margin-top: 0; margin-bottom: 0""><b>        <font face=""Tahoma"" size=""1"" color=""#CC3300"">O usuário que infringir estas        normas poderá ter seu cadastro excluído deste Site e responder judicialmente        as penalidades prevista em Lei.</font></b></td>  </tr></table>", DropDownList.SelectedItem.Text, HttpContext.Current.Request.Url.Authority);
                Label2.Visible = true;
                Label2.Text = "<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"450\" id=\"AutoNumber2\">  <tr>    <td valign=\"bottom\">      <p style=\"margin-top: 0; margin-bottom: 0\"><b>        <font face=\"Verdana\" size=\"1\" color=\"#FF0000\">Atenção:</font></b></td>  </tr>  <tr>    <td>      <ul>        <li>          <p style=\"margin-top: 0; margin-bottom: 0\">            <font face=\"Tahoma\" size=\"1\" color=\"#333333\">Não use no &quot;Título&quot;,            palavras, termos ou expressões do tipo vulgar, obscenos ou imorais, seja            profissional e discreto.</font></li> </ul>    </td>  </tr>  <tr>    <td valign=\"top\">      <p style=\"margin-top: 0; margin-bottom: 0\">        <font face=\"Tahoma\" size=\"1\" color=\"#CC3300\">A não utilização desta regra implicará        em exclusão do seu anúncio e posteriormente a suspensão do cadastro neste Site.</font></td>  </tr></table>";
            }
        // For every other section, Label1 gets a shorter notice and Label2 is hidden.
        if (Convert.ToBoolean(string.Compare(DropDownList.SelectedItem.Text, "SEXO - Profissionais")))
            {
                Label1.Text = "<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"450\" id=\"AutoNumber2\">  <tr>    <td valign=\"bottom\">      <p style=\"margin-top: 0; margin-bottom: 0\"><b>        <font face=\"Verdana\" size=\"1\" color=\"#FF0000\">Comunicado Importante:</font></b></td>  </tr>  <tr>    <td>      <ul>        <li>          <p style=\"margin-top: 0; margin-bottom: 0\">            <font face=\"Tahoma\" size=\"1\" color=\"#333333\">Só publique conteúdo adulto            neste site utilizando a cessão especifica &quot;SEXO - Profissionais&quot;.</font></li>        </ul>    </td>  </tr>  <tr>    <td valign=\"top\">      <p style=\"margin-top: 0; margin-bottom: 0\">        <font face=\"Tahoma\" size=\"1\" color=\"#CC3300\">O descumprimento implica na exclusão        automática do seu anúncio.</font></td>  </tr></table>";
                Label2.Visible = false;
            }
    }


    /// <summary>
    /// Components and event handlers must exist before base.OnInit and before Load is raised,
    /// otherwise TWebForm1_Load would never be attached.
    /// </summary>
    protected override void OnInit(System.EventArgs e)
    {
        this.InitializeComponent();
        base.OnInit(e);
    }


    /// <summary>
    /// Lists the logged-in user's ads, ordered by section, in the grid. Fill opens and closes the
    /// connection itself when it is closed, and DataGrid1 pages over the filled DataSet1.
    /// </summary>
    internal void SelecionaAnuncios()
    {
        FbDataAdapter2.SelectCommand.Parameters["@p1"].Value = Codigo;
        FbDataAdapter2.Fill(DataSet1);
        DataGrid1.DataSource = DataSet1;
        DataGrid1.DataBind();
    }


    /// <summary>
    /// Loads the ad named by Anuncio into the form. A missing row leaves the form unchanged, and a
    /// row belonging to another user redirects to the login page. Any read error is shown as a
    /// message, and the connection is closed in every case.
    /// </summary>
    public void LerDados()
    {
        FirebirdSql.Data.FirebirdClient.FbDataReader LRegs;
        FirebirdSql.Data.FirebirdClient.FbCommand LCom = FbDataAdapter1.SelectCommand;
        LCom.Parameters["@p1"].Value = Anuncio;
        try
            {
                LCom.Connection.Open();
                LRegs = LCom.ExecuteReader();
                if (LRegs.Read())
                    {
                        // Compares the trimmed text of both user codes, so differences in type or
                        // padding do not block the owner.
                        if (!string.Equals(Codigo.ToString().Trim(), LRegs["usu_cod"].ToString().Trim()))
                            {
                                Response.Redirect("Login.aspx");
                                return;
                            }
                        // The stored section text is matched against the list items by text. A
                        // section not in the list gives IndexOf(null), which is -1.
                        DropDownList.SelectedIndex = DropDownList.Items.IndexOf(DropDownList.Items.FindByText(LRegs["anun_secao"].ToString()));
                        TextTitulo.Text = LRegs["anun_titulo"].ToString();
                        // Today's date is rebuilt from its short-date text so it has no time part,
                        // and the remaining days are counted in whole days.
                        global::Anuncio.Units.Anuncio.DataVencimento = System.Convert.ToDateTime(LRegs["anun_data"]);
                        global::Anuncio.Units.Anuncio.DataAtual = System.Convert.ToDateTime(System.DateTime.Now.ToShortDateString());
                        // The remaining days between the stored date and today are converted to a
                        // number, and their text is looked up in DropDownListDias.
                        DropDownListDias.SelectedIndex = DropDownListDias.Items.IndexOf(DropDownListDias.Items.FindByText(System.Convert.ToDouble((global::Anuncio.Units.Anuncio.DataVencimento - global::Anuncio.Units.Anuncio.DataAtual)).ToString()));
                        FreeTextBoxDesc.Text = LRegs["anun_descricao"].ToString();
                        ImageAnuncio.ImageUrl = LRegs["anun_imagem"].ToString();
                        // The stored date is kept in view state so that an update without renewal
                        // can write it back unchanged.
                        ViewState["DataAnun"] = LRegs["anun_data"].ToString();
                        // Kept in session for ButSalvar_Click's decision on whether the title
                        // changed.
                        Session["TituloAnuncio"] = LRegs["anun_titulo"].ToString();
                    }
            }
        catch (Exception)
            {
                // Any failure during the read only shows this message; the form keeps whatever
                // values were already set.
                MessageBox1.ShowMessage("Erro ao executar a operação de leitura dos dados!");
            }
        finally
            {
                LCom.Connection.Close();
            }
    }


    /// <summary>
    /// Runs FbDataAdapter1's insert, update or delete command, opening the connection itself.
    /// Parameters are filled from Anuncio, Codigo and the form. A rejected upload returns without
    /// running the command and without redirecting. Any exception shows one error message and
    /// returns. On success a delete redirects at once; insert and update first rewrite
    /// rss/anuncios.xml and then redirect.
    /// </summary>
    public void ExecutarCommand(FirebirdSql.Data.FirebirdClient.FbCommand Com)
    {
        // The connection is opened before the try block, so an open failure bypasses the catch
        // below and the error message.
        Com.Connection.Open();
        try
            {
                try
                    {
                        // Insert has no @p1, so the ad code and owner parameters are set only when
                        // an existing ad is being changed.
                        if (Anuncio != null)
                            {
                                Com.Parameters["@p1"].Value = Anuncio;
                                // Reference equality picks the command, because the delete uses
                                // @p6 and the update uses @p9 for the owner check.
                                if (object.ReferenceEquals(Com, FbDataAdapter1.DeleteCommand))
                                    {
                                        Com.Parameters["@p6"].Value = Codigo;
                                    }
                                else if (object.ReferenceEquals(Com, FbDataAdapter1.UpdateCommand))
                                    {
                                        Com.Parameters["@p9"].Value = Codigo;
                                    }
                            }
                        // Only insert and update carry the field parameters @p2 to @p8.
                        if (!(object.ReferenceEquals(Com, FbDataAdapter1.DeleteCommand)))
                            {
                                Com.Parameters["@p2"].Value = DropDownList.SelectedItem.Text;
                                Com.Parameters["@p3"].Value = TextTitulo.Text.ToUpper();
                                Com.Parameters["@p4"].Value = FreeTextBoxDesc.Text;
                                // With the default image showing, @p5 is left as it was, so a
                                // record without an image does not get the default path written
                                // into it.
                                if (!(string.Equals(ImageAnuncio.ImageUrl, "imagens/velleria_sem_imagem.gif")))
                                    {
                                        Com.Parameters["@p5"].Value = ImageAnuncio.ImageUrl;
                                    }
                                Com.Parameters["@p6"].Value = Codigo;
                                // The date is today plus the number of days chosen in
                                // DropDownListDias, written as day/month/year text. For example,
                                // choosing "30" stores the date 30 days from now.
                                Com.Parameters["@p7"].Value = string.Format("{0:dd/MM/yyyy}", System.DateTime.Now.AddDays(System.Convert.ToInt32(DropDownListDias.SelectedItem.Text)));
                                // An update keeps the earlier date from view state unless
                                // CheckBox1 asks to renew it from today. The view state holds
                                // text, so the format specifier has no effect and that text is
                                // passed through unchanged.
                                if (object.ReferenceEquals(Com, FbDataAdapter1.UpdateCommand))
                                    {
                                        Com.Parameters["@p7"].Value = string.Format("{0:dd/MM/yyyy}", ViewState["DataAnun"]);
                                        if (CheckBox1.Checked)
                                            {
                                                Com.Parameters["@p7"].Value = string.Format("{0:dd/MM/yyyy}", System.DateTime.Now.AddDays(System.Convert.ToInt32(DropDownListDias.SelectedItem.Text)));
                                            }
                                    }
                                // @p8 is always '1' for both insert and update.
                                Com.Parameters["@p8"].Value = '1';
                                // A non-empty posted file name means a new image was chosen. It is
                                // checked, renamed and saved before the row is written.
                                if (Convert.ToBoolean(string.Compare(file1.PostedFile.FileName, "")))
                                    {
                                        // The size limit is in kilobytes and is compared against
                                        // the upload length divided by 1024.
                                        global::Anuncio.Units.Anuncio.Permitido = 150;
                                        global::Anuncio.Units.Anuncio.AFile = Path.GetFileName(file1.PostedFile.FileName);
                                        if (string.IsNullOrEmpty(global::Anuncio.Units.Anuncio.AFile))
                                            {
                                                MessageBox1.ShowMessage("Adicione uma imagem com largura máxima de 250 pixels.");
                                                return;
                                            }
                                        // The extension is the last four characters, lowercased.
                                        // "Foto.JPG" gives ".jpg" and is accepted; "foto.jpeg"
                                        // gives "jpeg" and is rejected. A name shorter than four
                                        // characters makes Substring throw, which ends in the
                                        // error message below.
                                        global::Anuncio.Units.Anuncio.Extensao = global::Anuncio.Units.Anuncio.AFile.Substring(global::Anuncio.Units.Anuncio.AFile.Length - 4).ToLower();
                                        // Each Compare is true when its strings differ, so the
                                        // upload is rejected when the extension is neither ".jpg"
                                        // nor ".gif".
                                        if (Convert.ToBoolean(string.Compare(global::Anuncio.Units.Anuncio.Extensao, ".jpg")) && Convert.ToBoolean(string.Compare(global::Anuncio.Units.Anuncio.Extensao, ".gif")))
                                            {
                                                MessageBox1.ShowMessage("Só é permitido imagens do tipo *.jpg e *.gif");
                                                return;
                                            }
                                        // For example, a 200000-byte file gives 195.3125 KB, which
                                        // is over 150 and is rejected.
                                        global::Anuncio.Units.Anuncio.Tamanho = (System.Convert.ToDouble(file1.PostedFile.ContentLength) / 1024);
                                        if (global::Anuncio.Units.Anuncio.Tamanho > global::Anuncio.Units.Anuncio.Permitido)
                                            {
                                                MessageBox1.ShowMessage("O tamanho máximo permitido do arquivo é de " + System.Convert.ToString(global::Anuncio.Units.Anuncio.Permitido, null) + "Kb");
                                                return;
                                            }
                                        // The stored name is built from the user code from session
                                        // plus the original name without its extension, passed
                                        // through UnCliptografia.Criptografia, with the checked
                                        // extension appended.
                                        global::Anuncio.Units.Anuncio.AFile = Session["Codigo"].ToString() + SysUtils.ChangeFileExt(global::Anuncio.Units.Anuncio.AFile, "");
                                        global::Anuncio.Units.Anuncio.AFile = UnCliptografia.Units.UnCliptografia.Criptografia(global::Anuncio.Units.Anuncio.AFile) + global::Anuncio.Units.Anuncio.Extensao;
                                        // The file is saved on disk under the site root, while @p5
                                        // stores the matching relative URL with forward slashes.
                                        file1.PostedFile.SaveAs(Server.MapPath("/") + "anuncios\\imagens\\" + global::Anuncio.Units.Anuncio.AFile);
                                        Com.Parameters["@p5"].Value = "anuncios/imagens/" + global::Anuncio.Units.Anuncio.AFile;
                                        // When the new URL differs from the current one, and the
                                        // current one is not the default, the previous image file
                                        // is deleted so it is not left on disk.
                                        if (Convert.ToBoolean(string.Compare("anuncios/imagens/" + global::Anuncio.Units.Anuncio.AFile, ImageAnuncio.ImageUrl)) && Convert.ToBoolean(string.Compare(ImageAnuncio.ImageUrl, "imagens/velleria_sem_imagem.gif")))
                                            {
                                                global::Anuncio.Units.Anuncio.Arq = Server.MapPath(ImageAnuncio.ImageUrl);
                                                if (System.IO.File.Exists(global::Anuncio.Units.Anuncio.Arq))
                                                    {
                                                        System.IO.File.Delete(global::Anuncio.Units.Anuncio.Arq);
                                                    }
                                            }
                                    }
                                // Set only by ButExcluirImg_Click. Because @p5 is declared
                                // nullable, the flag is cleared and the form goes back to showing
                                // the default image.
                                if (!(Session["ImagemAnuncio"] == null))
                                    {
                                        if (Com.Parameters["@p5"].IsNullable)
                                            {
                                                Session["ImagemAnuncio"] = null;
                                                ImageAnuncio.ImageUrl = "imagens/velleria_sem_imagem.gif";
                                            }
                                    }
                            }
                        // A statement that matches no row, such as a wrong owner, raises no error
                        // here, and the flow continues as if it had succeeded.
                        Com.ExecuteNonQuery();
                    }
                finally
                    {
                        Com.Connection.Close();
                    }
            }
        catch (Exception)
            {
                // Returning here skips both the redirect and the feed rewrite, so the user stays
                // on the page with the form as it was.
                MessageBox1.ShowMessage("Erro ao executar a operação de gravação dos dados!");
                return;
            }
        // A successful delete ends here, before the feed is touched.
        if (object.ReferenceEquals(Com, FbDataAdapter1.DeleteCommand))
            {
                Response.Redirect("Anuncio.aspx");
                return;
            }
        // The feed file sits under the site root. Opening and closing it has no effect beyond the
        // existence check, since the writer below overwrites the whole file.
        global::Anuncio.Units.Anuncio.DirArq = Server.MapPath("/") + "rss/anuncios.xml";
        if (System.IO.File.Exists(global::Anuncio.Units.Anuncio.DirArq))
            {
                global::Anuncio.Units.Anuncio.ArquivoSR = System.IO.File.OpenText(global::Anuncio.Units.Anuncio.DirArq);
                global::Anuncio.Units.Anuncio.ArquivoSR.Close();
            }
        // The parts of the current date are formatted separately so the day and month names can be
        // replaced below.
        global::Anuncio.Units.Anuncio.DataHora = System.DateTime.Now;
        // ddd and MMM give abbreviated day and month names in the culture in use.
        SysUtils.DateTimeToString(ref global::Anuncio.Units.Anuncio.ds, "ddd", global::Anuncio.Units.Anuncio.DataHora);
        SysUtils.DateTimeToString(ref global::Anuncio.Units.Anuncio.dm, "dd", global::Anuncio.Units.Anuncio.DataHora);
        SysUtils.DateTimeToString(ref global::Anuncio.Units.Anuncio.m, "MMM", global::Anuncio.Units.Anuncio.DataHora);
        SysUtils.DateTimeToString(ref global::Anuncio.Units.Anuncio.a, "yyyy", global::Anuncio.Units.Anuncio.DataHora);
        SysUtils.DateTimeToString(ref global::Anuncio.Units.Anuncio.h, "HH:mm:ss", global::Anuncio.Units.Anuncio.DataHora);
        // The abbreviated Portuguese day names are mapped to their English forms; any other text
        // is left as produced.
        if (string.Equals(global::Anuncio.Units.Anuncio.ds, "seg"))
            {
                global::Anuncio.Units.Anuncio.ds = "Mon";
            }
        else
            {
                if (string.Equals(global::Anuncio.Units.Anuncio.ds, "ter"))
                    {
                        global::Anuncio.Units.Anuncio.ds = "Tue";
                    }
                else
                    {
                        if (string.Equals(global::Anuncio.Units.Anuncio.ds, "qua"))
                            {
                                global::Anuncio.Units.Anuncio.ds = "Wed";
                            }
                        else
                            {
                                if (string.Equals(global::Anuncio.Units.Anuncio.ds, "qui"))
                                    {
                                        global::Anuncio.Units.Anuncio.ds = "Thu";
                                    }
                                else
                                    {
                                        if (string.Equals(global::Anuncio.Units.Anuncio.ds, "sex"))
                                            {
                                                global::Anuncio.Units.Anuncio.ds = "Fri";
                                            }
                                        else
                                            {
                                                if (string.Equals(global::Anuncio.Units.Anuncio.ds, "sab"))
                                                    {
                                                        global::Anuncio.Units.Anuncio.ds = "Sat";
                                                    }
                                                else
                                                    {
                                                        if (string.Equals(global::Anuncio.Units.Anuncio.ds, "dom"))
                                                            {
                                                                global::Anuncio.Units.Anuncio.ds = "Sun";
                                                            }
                                                    }
                                            }
                                    }
                            }
                    }
            }
        // The abbreviated Portuguese month names are mapped to their English forms in the same
        // way; any other text is left unchanged.
        if (string.Equals(global::Anuncio.Units.Anuncio.m, "jan"))
            {
                global::Anuncio.Units.Anuncio.m = "Jan";
            }
        else
            {
                if (string.Equals(global::Anuncio.Units.Anuncio.m, "fev"))
                    {
                        global::Anuncio.Units.Anuncio.m = "Feb";
                    }
                else
                    {
                        if (string.Equals(global::Anuncio.Units.Anuncio.m, "mar"))
                            {
                                global::Anuncio.Units.Anuncio.m = "Mar";
                            }
                        else
                            {
                                if (string.Equals(global::Anuncio.Units.Anuncio.m, "abr"))
                                    {
                                        global::Anuncio.Units.Anuncio.m = "Apr";
                                    }
                                else
                                    {
                                        if (string.Equals(global::Anuncio.Units.Anuncio.m, "mai"))
                                            {
                                                global::Anuncio.Units.Anuncio.m = "May";
                                            }
                                        else
                                            {
                                                if (string.Equals(global::Anuncio.Units.Anuncio.m, "jun"))
                                                    {
                                                        global::Anuncio.Units.Anuncio.m = "Jun";
                                                    }
                                                else
                                                    {
                                                        if (string.Equals(global::Anuncio.Units.Anuncio.m, "jul"))
                                                            {
                                                                global::Anuncio.Units.Anuncio.m = "Jul";
                                                            }
                                                        else
                                                            {
                                                                if (string.Equals(global::Anuncio.Units.Anuncio.m, "ago"))
                                                                    {
                                                                        global::Anuncio.Units.Anuncio.m = "Aug";
                                                                    }
                                                                else
                                                                    {
                                                                        if (string.Equals(global::Anuncio.Units.Anuncio.m, "set"))
                                                                            {
                                                                                global::Anuncio.Units.Anuncio.m = "Sep";
                                                                            }
                                                                        else
                                                                            {
                                                                                if (string.Equals(global::Anuncio.Units.Anuncio.m, "out"))
                                                                                    {
                                                                                        global::Anuncio.Units.Anuncio.m = "Oct";
                                                                                    }
                                                                                else
                                                                                    {
                                                                                        if (string.Equals(global::Anuncio.Units.Anuncio.m, "nov"))
                                                                                            {
                                                                                                global::Anuncio.Units.Anuncio.m = "Nov";
                                                                                            }
                                                                                        else
                                                                                            {
                                                                                                if (string.Equals(global::Anuncio.Units.Anuncio.m, "dez"))
                                                                                                    {
                                                                                                        global::Anuncio.Units.Anuncio.m = "Dec";
                                                                                                    }
                                                                                            }
                                                                                    }
                                                                            }
                                                                    }
                                                            }
                                                    }
                                            }
                                    }
                            }
                    }
            }
        // Produces text such as "Mon, 05 Jan <year> 14:30:00 GMT". The time comes from the local
        // clock but is labelled GMT.
        global::Anuncio.Units.Anuncio.FormatoRSS = global::Anuncio.Units.Anuncio.ds + ", " + global::Anuncio.Units.Anuncio.dm + " " + global::Anuncio.Units.Anuncio.m + " " + global::Anuncio.Units.Anuncio.a + " " + global::Anuncio.Units.Anuncio.h + " GMT";
        // StreamWriter creates or overwrites the file, so the feed always holds one item: the ad
        // just saved.
        global::Anuncio.Units.Anuncio.ArquivoSW = new System.IO.StreamWriter(global::Anuncio.Units.Anuncio.DirArq);
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("<?xml version=\"1.0\" ?>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("<rss version=\"2.0\">");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  <channel>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  <title>Velleria</title>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  <description>Classificados.example - O Classficado mais Popular da Internet</description>");
        // The channel link is the server's local address and port taken from the request server
        // variables.
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  <link>http://" + HttpContext.Current.Request.ServerVariables["LOCAL_ADDR"] + ":" + HttpContext.Current.Request.ServerVariables["SERVER_PORT"] + "</link>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  <language>pt-br</language>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  <copyright>Copyright (C) TALVORIO Desenvolvimento Web</copyright>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  <lastBuildDate>" + global::Anuncio.Units.Anuncio.FormatoRSS + "</lastBuildDate>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  <generator>Velleria RSS</generator>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  <item>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  <title>Classificados.example - Classificado Grátis!</title>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  <link>http://" + HttpContext.Current.Request.ServerVariables["LOCAL_ADDR"] + ":" + HttpContext.Current.Request.ServerVariables["SERVER_PORT"] + "</link>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  <description>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("<![CDATA[");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("");
        // The item text is today's long date and the uppercased title, followed by the description
        // HTML inside a CDATA section.
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("<b>" + System.DateTime.Now.ToLongDateString() + " - " + TextTitulo.Text.ToUpper().ToString() + "</b><br><br>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("" + FreeTextBoxDesc.Text.ToString() + "");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  <br />");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  ]]>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  </description>");
        // Session["Email"] must be set at this point, otherwise ToString fails after the row has
        // already been written.
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  <author>Anunciante: " + Session["Email"].ToString() + "</author>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  <pubDate>" + global::Anuncio.Units.Anuncio.FormatoRSS + "</pubDate>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  <guid>http://" + HttpContext.Current.Request.ServerVariables["LOCAL_ADDR"] + ":" + HttpContext.Current.Request.ServerVariables["SERVER_PORT"] + "</guid>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  </item>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  </channel>");
        global::Anuncio.Units.Anuncio.ArquivoSW.WriteLine("  </rss>");
        global::Anuncio.Units.Anuncio.ArquivoSW.Close();
        // After a successful insert or update the page reloads without anun_cod, so it comes back
        // as an empty form for a new ad.
        Response.Redirect("Anuncio.aspx");
    }
	}
}
