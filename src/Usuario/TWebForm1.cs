/*
 * Registers a new user or edits the logged-in user's record in the Firebird USUARIOS table.
 * Page_Load reads the "novo" and "usu_cod" query values and the session's "Usuario" and "Email"
 * entries to decide between new and edit mode, fills the state list from a cached DataSet, and on
 * edit loads the record through LerDados. ButSalvar_Click checks that the e-mail is not already
 * taken with FbCommandVerifica, then passes the insert or update command to ExecutarCommand, which
 * binds the form to parameters, runs the command and calls EnviaEmail. The fields Codigo, Nome,
 * Email, Senha, AssuntoMail and ChecaEmail carry values between these steps, but only within one
 * request, so Page_Load must set them before any click handler reads them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ControleMessageBox;
using Borland.Delphi;
using FirebirdSql.Data.FirebirdClient;
using System.Web.Mail;
using Usuario.Units;
using UsuarioUnit = Usuario.Units.Usuario;

namespace Usuario
{
    /// <summary>
    /// Descrição resumida de TWebForm1.
    /// </summary>
    [Borland.Delphi.TUnitName("Usuario")]
    public class TWebForm1 : System.Web.UI.Page
    {
        #region Controles

        protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitulo;
        protected System.Web.UI.WebControls.TextBox TextNome;
        protected System.Web.UI.WebControls.TextBox TextTelefone;
        protected System.Web.UI.WebControls.TextBox TextMail;
        protected System.Web.UI.WebControls.Button ButCancelar;
        protected System.Web.UI.WebControls.TextBox TextSenha;
        /// <summary>
        /// Every command and adapter on the page shares this one connection, so each code path
        /// opens it and closes it in a finally block. Its connection string comes from the app
        /// setting "FbConnection1.ConnectionString".
        /// </summary>
        protected FirebirdSql.Data.FirebirdClient.FbConnection FbConnection1;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand4;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected ControleMessageBox.MessageBox MessageBox1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.Button ButAnuncio;
        /// <summary>
        /// Counts the USUARIOS rows whose lowercased e-mail equals its single positional parameter.
        /// Both save paths run it to refuse duplicate e-mails.
        /// </summary>
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommandVerifica;
        protected System.Web.UI.WebControls.Label LabelTitulo;
        protected System.Web.UI.WebControls.Button ButSalvar;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.Button Button2;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand8;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand12;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.WebControls.CheckBox CheckBox1;
        /// <summary>
        /// Holds the select, insert, update and delete commands for USUARIOS. The page never calls
        /// Fill or Update on it; it takes the commands and runs them directly in ExecutarCommand,
        /// LerDados and CadastroDoUsuarioLogado.
        /// </summary>
        protected FirebirdSql.Data.FirebirdClient.FbDataAdapter FbDataAdapter1;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand1;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand2;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand3;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand5;
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected System.Web.UI.WebControls.DropDownList DropDownList2;
        /// <summary>
        /// Reads the city rows, and FbDataAdapter2 below reads the state rows. GetEstados is the
        /// only place either adapter is used.
        /// </summary>
        protected FirebirdSql.Data.FirebirdClient.FbDataAdapter FbDataAdapter3;
        protected FirebirdSql.Data.FirebirdClient.FbDataAdapter FbDataAdapter2;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand6;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand7;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand9;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand10;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand11;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand13;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand14;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand15;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        #endregion

        internal object Codigo;
        /// <summary>
        /// Set by ExecutarCommand from the form. EnviaEmail uses it as the recipient.
        /// </summary>
        internal object Email;
        /// <summary>
        /// Taken from Session["Usuario"] in Page_Load and then overwritten by ExecutarCommand with
        /// the uppercased typed name. It appears in both outgoing e-mails.
        /// </summary>
        internal object Nome;
        /// <summary>
        /// Set by ButSalvar_Click to match insert or update, and used as the subject in EnviaEmail.
        /// </summary>
        internal object AssuntoMail;
        /// <summary>
        /// Holds the password as typed, before encryption, so EnviaEmail can include it.
        /// ExecutarCommand sets it.
        /// </summary>
        internal object Senha;
        /// <summary>
        /// Holds the session e-mail. It is compared with the typed e-mail to decide whether a
        /// duplicate check is needed, and it is the sender of the removal request.
        /// </summary>
        internal object ChecaEmail;

        #region Web Form Designer generated code
        /// <summary>
        /// Event handlers, including Page_Load, are attached in InitializeComponent during Init, so
        /// they are already in place when the page raises its later events.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
            this.FbConnection1 = new FirebirdSql.Data.FirebirdClient.FbConnection();
            this.FbCommand4 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.FbCommandVerifica = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.FbCommand8 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.FbCommand12 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.FbDataAdapter1 = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
            this.FbCommand5 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.FbCommand2 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.FbCommand1 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.FbCommand3 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.FbDataAdapter3 = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
            this.FbCommand15 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.FbCommand13 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.FbCommand11 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.FbCommand14 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.FbDataAdapter2 = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
            this.FbCommand10 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.FbCommand7 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.FbCommand6 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.FbCommand9 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.DropDownList1.SelectedIndexChanged += new System.EventHandler(this.DropDownList1_SelectedIndexChanged);
            this.ButSalvar.Click += new System.EventHandler(this.ButSalvar_Click);
            this.ButCancelar.Click += new System.EventHandler(this.ButCancelar_Click);
            this.ButAnuncio.Click += new System.EventHandler(this.ButAnuncio_Click);
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.LinkButton1.Click += new System.EventHandler(this.LinkButton1_Click);
            FbConnection1.ConnectionString = ((string)(configurationAppSettings.GetValue("FbConnection1.ConnectionString", typeof(string))));
            this.FbCommand4.CommandText = "DELETE FROM USUARIOS WHERE (USU_COD = @p1)";
            this.FbCommand4.Connection = this.FbConnection1;
            this.FbCommand4.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p1", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "USU_COD", System.Data.DataRowVersion.Original, null));
            this.FbCommandVerifica.CommandText = "select count(1) from usuarios where lower(usu_email) = ?";
            this.FbCommandVerifica.Connection = this.FbConnection1;
            this.FbCommandVerifica.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("EMAIL", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 50, "usu_email"));
            this.FbDataAdapter1.DeleteCommand = this.FbCommand5;
            this.FbDataAdapter1.InsertCommand = this.FbCommand2;
            this.FbDataAdapter1.SelectCommand = this.FbCommand1;
            this.FbDataAdapter1.UpdateCommand = this.FbCommand3;
            this.FbCommand5.CommandText = "DELETE FROM USUARIOS WHERE (USU_COD = @p1)";
            this.FbCommand5.Connection = this.FbConnection1;
            this.FbCommand5.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p1", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "USU_COD", System.Data.DataRowVersion.Original, null));
            this.FbCommand2.CommandText = @"INSERT INTO USUARIOS (USU_NOME,USU_CIDADE,USU_ESTADO,USU_TELEFONE,USU_EMAIL,USU_SENHA, usu_publicidade) VALUES (@p2,@p3,@p4,@p5,@p6,@p7,@p8)";
            this.FbCommand2.Connection = this.FbConnection1;
            this.FbCommand2.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p2", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 50, System.Data.ParameterDirection.Input, true, ((System.Byte)(0)), ((System.Byte)(0)), "USU_NOME", System.Data.DataRowVersion.Current, null));
            this.FbCommand2.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p3", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 40, System.Data.ParameterDirection.Input, true, ((System.Byte)(0)), ((System.Byte)(0)), "USU_CIDADE", System.Data.DataRowVersion.Current, null));
            this.FbCommand2.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p4", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 35, System.Data.ParameterDirection.Input, true, ((System.Byte)(0)), ((System.Byte)(0)), "USU_ESTADO", System.Data.DataRowVersion.Current, null));
            this.FbCommand2.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p5", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 25, System.Data.ParameterDirection.Input, true, ((System.Byte)(0)), ((System.Byte)(0)), "USU_TELEFONE", System.Data.DataRowVersion.Current, null));
            this.FbCommand2.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p6", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 50, System.Data.ParameterDirection.Input, true, ((System.Byte)(0)), ((System.Byte)(0)), "USU_EMAIL", System.Data.DataRowVersion.Current, null));
            this.FbCommand2.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p7", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 50, System.Data.ParameterDirection.Input, true, ((System.Byte)(0)), ((System.Byte)(0)), "USU_SENHA", System.Data.DataRowVersion.Current, null));
            this.FbCommand2.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p8", FirebirdSql.Data.FirebirdClient.FbDbType.Char, 5, "usu_publicidade"));
            this.FbCommand1.CommandText = "select usu_cod,usu_nome,usu_cidade,usu_estado,usu_telefone,usu_email,usu_senha, usu_publicidade from usuarios where usu_cod = @p1";
            this.FbCommand1.Connection = this.FbConnection1;
            this.FbCommand1.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p1", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "usu_cod", System.Data.DataRowVersion.Current, null));
            this.FbCommand3.CommandText = "UPDATE USUARIOS SET USU_NOME = @p2, USU_CIDADE = @p3, USU_ESTADO = @p4, USU_TELEF" +
                "ONE = @p5, USU_EMAIL = @p6, USU_SENHA = @p7, usu_publicidade = @p8 WHERE (USU_COD = @p1)";
            this.FbCommand3.Connection = this.FbConnection1;
            this.FbCommand3.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p1", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "USU_COD", System.Data.DataRowVersion.Current, null));
            this.FbCommand3.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p2", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 50, System.Data.ParameterDirection.Input, true, ((System.Byte)(0)), ((System.Byte)(0)), "USU_NOME", System.Data.DataRowVersion.Current, null));
            this.FbCommand3.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p3", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 40, System.Data.ParameterDirection.Input, true, ((System.Byte)(0)), ((System.Byte)(0)), "USU_CIDADE", System.Data.DataRowVersion.Current, null));
            this.FbCommand3.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p4", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 35, System.Data.ParameterDirection.Input, true, ((System.Byte)(0)), ((System.Byte)(0)), "USU_ESTADO", System.Data.DataRowVersion.Current, null));
            this.FbCommand3.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p5", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 25, System.Data.ParameterDirection.Input, true, ((System.Byte)(0)), ((System.Byte)(0)), "USU_TELEFONE", System.Data.DataRowVersion.Current, null));
            this.FbCommand3.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p6", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 50, System.Data.ParameterDirection.Input, true, ((System.Byte)(0)), ((System.Byte)(0)), "USU_EMAIL", System.Data.DataRowVersion.Current, null));
            this.FbCommand3.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p7", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 50, System.Data.ParameterDirection.Input, true, ((System.Byte)(0)), ((System.Byte)(0)), "USU_SENHA", System.Data.DataRowVersion.Current, null));
            this.FbCommand3.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p8", FirebirdSql.Data.FirebirdClient.FbDbType.Char, 5, "usu_publicidade"));
            this.FbDataAdapter3.DeleteCommand = this.FbCommand15;
            this.FbDataAdapter3.InsertCommand = this.FbCommand13;
            this.FbDataAdapter3.SelectCommand = this.FbCommand11;
            this.FbDataAdapter3.UpdateCommand = this.FbCommand14;
            this.FbCommand11.CommandText = "select distinct CNOME, CUF_CODIGO from CEP_CIDADE where CUF_CODIGO = CUF_CODIGO " +
                "order by 1";
            this.FbCommand11.Connection = this.FbConnection1;
            this.FbDataAdapter2.DeleteCommand = this.FbCommand10;
            this.FbDataAdapter2.InsertCommand = this.FbCommand7;
            this.FbDataAdapter2.SelectCommand = this.FbCommand6;
            this.FbDataAdapter2.UpdateCommand = this.FbCommand9;
            this.FbCommand6.CommandText = "select ucodigo, unome, usigla from cep_uf where ucodigo = ucodigo order by 2";
            this.FbCommand6.Connection = this.FbConnection1;
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #endregion

        #region Eventos Clique dos botões
        /// <summary>
        /// Clears only the "Usuario" session entry; "Email" is left as it was.
        /// </summary>
        private void ButCancelar_Click(Object sender, EventArgs e)
        {
            Session["Usuario"] = null;
            Response.Redirect("Default.aspx");
        }

        private void ButAnuncio_Click(Object sender, EventArgs e)

        {
            Response.Redirect("Anuncio.aspx");
        }

        /// <summary>
        /// Chooses insert or update from whether Codigo was set by Page_Load in this request.
        /// </summary>
        private void ButSalvar_Click(Object sender, EventArgs e)
        {
            if (Codigo == null)
            {
                FirebirdSql.Data.FirebirdClient.FbDataReader DataReader;

                // FbCommandVerifica runs on FbConnection1, so the connection is opened here. The
                // finally block closes it even when the duplicate check returns early.
                FbConnection1.Open();

                try
                {
                    #region Verifica se email já cadastrado no sistema para não deixar duplicar

                    FbCommandVerifica.Parameters[0].Value = TextMail.Text.ToLower();

                    DataReader = FbCommandVerifica.ExecuteReader();

                    // Reads the count through the column name COUNT. Any non-zero count means
                    // another row already uses this e-mail.
                    if ((DataReader.Read()) && (Convert.ToInt32(DataReader["COUNT"].ToString()) != 0))
                    {
                        MessageBox1.ShowMessage("E-mail já cadastrado no sistema! Informe outro!");

                        // The return still passes through the finally block, which closes the
                        // connection, and no insert happens.
                        return;
                    }
                    #endregion
                }
                finally
                {
                    FbConnection1.Close();
                }

                AssuntoMail = "Cadastro Efetuado";

                // The insert command has no @p1 parameter. That is why ExecutarCommand binds @p1
                // only when Codigo is not null.
                this.ExecutarCommand(FbDataAdapter1.InsertCommand);
            }
            else
            {
                // Before any update, confirms that the row at Codigo belongs to the session
                // e-mail. Otherwise the user is sent to log in.
                if (!this.CadastroDoUsuarioLogado())
                {
                    Response.Redirect("Login.aspx");

                    return;
                }

                // Rechecks duplicates only when the e-mail has changed, ignoring case, so a user
                // keeping their own address does not match their own row. ChecaEmail is not null
                // here, because it is set in the same Page_Load block as Codigo and the session
                // e-mail has just been found.
                if (System.String.Compare(TextMail.Text.ToLower(), ChecaEmail.ToString().ToLower(), false) != 0)
                {
                    FirebirdSql.Data.FirebirdClient.FbDataReader DataReader;

                    FbConnection1.Open();

                    try
                    {
                        #region Verifica se email já cadastrado no sistema para não deixar duplicar

                        FbCommandVerifica.Parameters[0].Value = TextMail.Text.ToLower();

                        DataReader = FbCommandVerifica.ExecuteReader();

                        if ((DataReader.Read()) && (Convert.ToInt32(DataReader["COUNT"].ToString()) != 0))
                        {
                            MessageBox1.ShowMessage("E-mail já cadastrado no sistema! Informe outro!");

                            return;
                        }
                        #endregion
                    }
                    finally
                    {
                        FbConnection1.Close();
                    }
                }
                // Used as the subject of the confirmation sent after the update.
                AssuntoMail = "Alteração de Cadastro";

                this.ExecutarCommand(FbDataAdapter1.UpdateCommand);
            }
        }

        /// <summary>
        /// Returns to Default.aspx without touching the session.
        /// </summary>
        private void Button2_Click(Object sender, EventArgs e)
        {
            Response.Redirect("Default.aspx");
        }

        /// Remover Cadastro

        private void LinkButton1_Click(Object sender, EventArgs e)
        {
            // Sends a removal request from the user's address to the site contact address; nothing
            // is deleted from the database here. The values 1, "smtp", the configured password and
            // the server feed the CDO fields below, which request basic authentication on port 25.
            UsuarioUnit.cdoBasic = (byte)1;

            UsuarioUnit.username = "smtp";

            // The SMTP password comes from the app setting "Usuario.senhaserver".
            UsuarioUnit.senhaserver = ((string)(new System.Configuration.AppSettingsReader().GetValue("Usuario.senhaserver", typeof(string))));

            UsuarioUnit.servidor = "smtp.classificados.example";

            UsuarioUnit.Mail = new MailMessage();


            try
            {

                // Any exception in this block, including one from these ToString calls, ends in
                // the generic e-mail error message.
                UsuarioUnit.Mail.From = ChecaEmail.ToString();

                UsuarioUnit.Mail.To = "Velleria<contato@classificados.example>";

                UsuarioUnit.Mail.Bcc = "";

                UsuarioUnit.Mail.Subject = "Remover Cadastro";

                UsuarioUnit.Mail.BodyFormat = MailFormat.Html;

                // The name is HTML-encoded before it goes into the HTML body.
                UsuarioUnit.Mail.Body ="<HTML><BODY bgColor=#ffffff><div> Ao </div> Classificados.example <br><br> Solicito minha exclusão do conteúdo Velleria, e estou ciente que será preciso um novo cadastro para eu poder novamente participar de forma integral dos benefícios gratuitos do Site Velleria. <br><br><b>" +HttpUtility.HtmlEncode(Nome.ToString())+ "</b><div> Usuário </div></BODY></HTML>";

                UsuarioUnit.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate", UsuarioUnit.cdoBasic);
                UsuarioUnit.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusername", UsuarioUnit.username);
                UsuarioUnit.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendpassword", UsuarioUnit.senhaserver);
                UsuarioUnit.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserver", UsuarioUnit.servidor);
                UsuarioUnit.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserverport", "25");

                SmtpMail.SmtpServer = UsuarioUnit.servidor;
                SmtpMail.Send(UsuarioUnit.Mail);

                // Resets Codigo from the query string. The field lasts only for this request.
                Codigo = Request.QueryString["usu_cod"];
            }
            catch (Exception)
            {
                MessageBox1.ShowMessage("Erro no servidor de e-mails. Por favor, verifique o endereço de e-mail informado ou tente executar esta operação após alguns minutos.");
                // The return skips the success message below.
                return;
            }
            MessageBox1.ShowMessage("Solicitação enviada com sucesso!");
        }

        /// <summary>
        /// An empty state entry clears the city list. Any other state filters the cached cities by
        /// the selected value, which is the state code.
        /// </summary>
        private void DropDownList1_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (System.String.Compare(DropDownList1.SelectedItem.ToString(), "", false) == 0)
                DropDownList2.Items.Clear();
            else
            {
                // For example, a selected value of "12" gives the row filter "cuf_codigo = 12".
                DropDownList2.DataSource = GetCidades(DropDownList1.SelectedValue);
                DropDownList2.DataTextField = "cnome";
                DropDownList2.DataBind();
            }
        }
        #endregion

        #region Método de Eventos de Carga da Página

        private void Page_Load(Object sender, EventArgs e)

        {
            // The title and the notice are set on every request. The notice may be replaced
            // further down in edit mode.
            PageTitulo.InnerText = ("Classificados.example - Onde você anuncia e encontra tudo");
            Label1.Text = "<font face=\"Tahoma\" size=\"1\"><b>Atenção:</b> Após clicar em &quot;Salvar&quot;, não clique em mais nada e aguarde até você ser redirecionado para página de login para continuar.</font>";

            // The state list is bound only on the first request; after that its items come from
            // view state.
            if (!IsPostBack)
            {
                DropDownList1.DataSource = GetEstados();
                DropDownList1.DataTextField = "unome";
                DropDownList1.DataValueField = "ucodigo";
                DropDownList1.DataBind();

                // With novo=0, a blank item is added only when fewer than 28 items exist, and
                // index 27 is then selected. If binding gave 27 states (indexes 0–26), the blank
                // item lands at 27 and no state appears chosen.
                if (System.String.Compare(Request.QueryString["novo"], "0", false) == 0)
                {
                    if (DropDownList1.Items.Count < 28)
                    DropDownList1.Items.Add("");
                    DropDownList1.SelectedIndex = 27;


                }
            }
            // This block runs only when "novo" is absent or empty, which is the edit mode. Codigo,
            // Nome and ChecaEmail are set only in here.
            if (System.String.IsNullOrEmpty(Request.QueryString["novo"]))
            {
                // Inside this block "novo" is null or empty, so this comparison always differs
                // from "0" and the login check always runs.
                if (System.String.Compare(Request.QueryString["novo"], "0", false) != 0)
                {
                   // Without a logged-in user name, Response.Redirect sends the browser to
                   // Login.aspx and ends the response, so the rest of this method does not run.
                   if (Session["Usuario"]==null)
                    {
                        Response.Redirect("Login.aspx");
                    }
                   else
                   {
                       Label1.Text = "<font face=\"Tahoma\" size=\"1\"><b>Atenção:</b> Antes de clicar em &quot;Editar Anúncio&quot;, verifique acima se seus dados para contato estão corretos e atualizados.</font>";
                   }
                }

                if (!System.String.IsNullOrEmpty(Request.QueryString["usu_cod"]))
                {
                    // A non-empty "usu_cod" switches the page to edit mode for that code.
                    Codigo = Request.QueryString["usu_cod"];
                }

                // Both values are read again from the session on every request, because instance
                // fields do not survive a postback.
                Nome = Session["Usuario"];

                ChecaEmail = Session["Email"];

                
                // On the first load, the edit-only controls are hidden and then shown only when a
                // code is present.
                if (!IsPostBack)
                {
                    ButAnuncio.Visible = false;
                    LinkButton1.Visible = false;
                    LabelTitulo.Text = "INFORME SEUS DADOS";
                    if (Codigo != null)
                    {
                        LinkButton1.Visible = true;
                        this.LerDados();
                        ButAnuncio.Visible = true;
                        LabelTitulo.Text = "CONFIRA SEUS DADOS";
                    } 
                   
                }
              }
            }
        #endregion

        #region Métodos de Uso da Página
        /// <summary>
        /// Sends the confirmation e-mail. It relies on ExecutarCommand having set Email, Nome and
        /// Senha, and on ButSalvar_Click having set AssuntoMail.
        /// </summary>
        internal void EnviaEmail()

        {
            UsuarioUnit.cdoBasic = (byte)1;

            UsuarioUnit.username = "smtp";

            UsuarioUnit.senhaserver = ((string)(new System.Configuration.AppSettingsReader().GetValue("Usuario.senhaserver", typeof(string))));

            UsuarioUnit.servidor = "smtp.classificados.example";

            UsuarioUnit.Mail = new MailMessage();

            try
            {
              
                UsuarioUnit.Mail.From = "Velleria<contato@classificados.example>";

                // Email holds the lowercased address just saved.
                UsuarioUnit.Mail.To = Email.ToString();

                UsuarioUnit.Mail.Bcc = "contato@classificados.example";

                UsuarioUnit.Mail.Subject = AssuntoMail.ToString();

                UsuarioUnit.Mail.BodyFormat = MailFormat.Html;

                // The body includes today's date, the client address from Request.UserHostAddress,
                // and the typed password HTML-encoded. Email itself is inserted without encoding.
                UsuarioUnit.Mail.Body = "<HTML><BODY bgColor=#ffffff><DIV><IMG alt=\"\" hspace=0 src=\"http://www.classificados.example/logo.gif\" align=baseline border=0></DIV>" +

                                        "<DIV>Parabéns!</DIV>" +

                                        "<DIV>&nbsp;</DIV>" +

                                        "<DIV>Sr(a)., <STRONG>"+HttpUtility.HtmlEncode(Nome.ToString()) +"</STRONG></DIV>" +

                                        "<DIV>&nbsp;</DIV>" +

                                        "<DIV>Você está cadastrado(a) no <A href=\"http://www.classificados.example\">www.classificados.example</A>, agora você já pode anunciar a vontade " +

                                        "no melhor e mais popular site de classificados da Internet. Para sua comodidade, seus dados foram gravados no site para agilizar no cadastro dos seus anúncios posteriores.</DIV>" +

                                        "<DIV>&nbsp;</DIV>" +

                                        "<DIV>Cadastro efetuado em <STRONG>"+DateTime.Now.ToShortDateString()+"</STRONG> através do IP <STRONG>"+Request.UserHostAddress+"</STRONG></DIV>" +

                                        "<DIV>&nbsp;</DIV>" +

                                        "<DIV>Seus dados para acesso no site Velleria:</DIV>" +

                                        "<DIV><STRONG>E-mail:</STRONG> "+Email.ToString()+"</DIV>" +

                                        "<DIV><STRONG>Senha:</STRONG> "+HttpUtility.HtmlEncode(Senha.ToString())+"</DIV>" +

                                        "<DIV>A senha é exclusiva, copie para um lugar seguro até memorizá-la, caso esqueça será preciso recadastrar uma nova.</DIV>" +

                                        "<DIV>&nbsp;</DIV>" +

                                        "<DIV>Cordialmente,</DIV>" +

                                        "<DIV>&nbsp;</DIV><DIV>" +

                                        "Equipe Velleria" +

                                        "<BR> ------------------------------------------ " +

                                        "<br> O Classificado mais Popular da Internet" +

                                        "<BR><A href=\"http://www.classificados.example\">www.classificados.example</A></DIV></BODY></HTML>";

                UsuarioUnit.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate", UsuarioUnit.cdoBasic);
                UsuarioUnit.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusername", UsuarioUnit.username);
                UsuarioUnit.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendpassword", UsuarioUnit.senhaserver);
                UsuarioUnit.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserver", UsuarioUnit.servidor);
                UsuarioUnit.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserverport", "25");
               
                SmtpMail.SmtpServer = UsuarioUnit.servidor;
                SmtpMail.Send(UsuarioUnit.Mail);

                // Resets Codigo from the query string, as in LinkButton1_Click.
                Codigo = Request.QueryString["usu_cod"];
            }
            catch (Exception)
            {
                // A sending failure only shows a message. The caller still goes on to its own
                // success message or redirect.
                MessageBox1.ShowMessage("Erro no servidor de e-mails. Por favor, verifique o endereço de e-mail informado ou tente executar esta operação após alguns minutos.");
            }
       

        }
        
        /// Função Lerdados
        ///
        /// Objetivo:Ler do banco de dados os dados do cliente do sistema para preencher o formulário de usuários.

        public void LerDados()
        {
            // Fills the form from the row at Codigo, using the adapter's select command with @p1.
            FirebirdSql.Data.FirebirdClient.FbDataReader DataReader;

            FbCommand FCommand = FbDataAdapter1.SelectCommand;

            FCommand.Parameters["@p1"].Value = Codigo;

            try
            {
                FCommand.Connection.Open();

                DataReader = FCommand.ExecuteReader();

                if (DataReader.Read())
                {
                    // If the row's e-mail differs from the session e-mail, after trimming and
                    // ignoring case, the user is redirected to Login.aspx. A null session e-mail
                    // throws here and lands in the catch.
                    if (System.String.Compare(Session["Email"].ToString().ToLower().Trim(), DataReader["usu_Email"].ToString().ToLower().Trim(), false) != 0)
                    {
                        Response.Redirect("Login.aspx");

                        return;
                    }
                    TextNome.Text = DataReader["usu_nome"].ToString();
                    // Adds the stored state name as an extra item with value "0" and selects index
                    // 27, which relies on the bound list holding 27 entries at indexes 0–26.
                    DropDownList1.Items.Add(new ListItem(DataReader["usu_estado"].ToString(), "0"));
                    DropDownList1.SelectedIndex = 27;
                    // The city list is not bound on first load, so the stored city is added as its
                    // only item.
                    DropDownList2.Items.Add(DataReader["usu_cidade"].ToString());
                    TextTelefone.Text = DataReader["usu_telefone"].ToString();
                    TextMail.Text = DataReader["usu_email"].ToString();
                    // An empty value leaves the box checked. Otherwise Convert.ToBoolean parses
                    // the "True" or "False" text that ExecutarCommand writes.
                    if (System.String.Compare(DataReader["usu_publicidade"].ToString(), "", false) == 0)
                        CheckBox1.Checked = true;
                    if (System.String.Compare(DataReader["usu_publicidade"].ToString(), "", false) != 0)
                        CheckBox1.Checked = Convert.ToBoolean(DataReader["usu_publicidade"]);
                }
            }
            catch (Exception)
            {
                MessageBox1.ShowMessage("Erro ao executar a operação de leitura dos dados!");
            }
            finally
            {
                // Closing the connection in finally runs after both success and failure.
                FCommand.Connection.Close();
            }

        }
        /// Função Salvar
        ///
        /// Objetivo:Salvar no banco de dados os dados cadastrados no sistema

        public void ExecutarCommand(FbCommand Com)
        {

            // Nothing is written unless all validators on the page passed.
            if (IsValid)
            {
                Com.Connection.Open();

                try
                {
                    #region parâmetros do commando sql

                    // Codigo is non-null only on the update path, and the insert command has no
                    // @p1 parameter.
                    if (Codigo != null)

                        Com.Parameters["@p1"].Value = Codigo;

                    // The delete command takes only @p1, so the form fields are bound for insert
                    // and update only.
                    if (!Object.Equals(Com, FbDataAdapter1.DeleteCommand))
                    {
                        // Text is stored uppercased, except the e-mail, which is stored
                        // lowercased. This matches the lower() comparison in FbCommandVerifica.
                        Com.Parameters["@p2"].Value = TextNome.Text.ToUpper();

                        Com.Parameters["@p3"].Value = DropDownList2.SelectedItem.Text.ToUpper();

                        Com.Parameters["@p4"].Value = DropDownList1.SelectedItem.Text.ToUpper();

                        Com.Parameters["@p5"].Value = TextTelefone.Text.ToUpper();

                        Com.Parameters["@p6"].Value = TextMail.Text.ToLower();

                        // The database receives the result of UnCliptografia.Criptografia, while
                        // Senha below keeps the typed text for the e-mail.
                        Com.Parameters["@p7"].Value = UnCliptografia.Units.UnCliptografia.Criptografia(TextSenha.Text);

                        // Convert.ToString on a bool gives "True" or "False", which fits the
                        // Char(5) parameter and is read back by LerDados.
                        Com.Parameters["@p8"].Value = Convert.ToString(CheckBox1.Checked);

                        Nome = TextNome.Text.ToUpper();

                        Email = TextMail.Text.ToLower();

                        Senha = TextSenha.Text;
                    }
                    #endregion

                    Com.ExecuteNonQuery();

                }
                catch (Exception)
                {
                    MessageBox1.ShowMessage("Erro ao executar a operação de gravação dos dados!");
                    // The finally block still closes the connection, and no e-mail is sent when
                    // the write fails.
                    return;
                }
                finally
                {
                    Com.Connection.Close();
                }

                // Runs only after a successful write.
                this.EnviaEmail();

                // An update shows a message and stays on the page; a new registration goes to
                // Login.aspx with novo=0.
                if (Codigo != null)

                    MessageBox1.ShowMessage("Atualização submetida com sucesso!");

                else
                    Response.Redirect("Login.aspx?novo=0");
            }
        }

        private bool CadastroDoUsuarioLogado()
        {
            // Returns true only when the row at Codigo exists and its e-mail equals the session
            // e-mail, after trimming and ignoring case. It returns false without querying when
            // there is no session e-mail.
            object EmailSessao = Session["Email"];

            if (EmailSessao == null)
                return false;

            // Shares the select command with LerDados and overwrites its @p1 value.
            FbCommand FCommand = FbDataAdapter1.SelectCommand;

            FCommand.Parameters["@p1"].Value = Codigo;

            FCommand.Connection.Open();

            try
            {
                FirebirdSql.Data.FirebirdClient.FbDataReader DataReader = FCommand.ExecuteReader();

                try
                {
                    return DataReader.Read() && System.String.Compare(EmailSessao.ToString().ToLower().Trim(), DataReader["usu_Email"].ToString().ToLower().Trim(), false) == 0;
                }
                finally
                {
                    DataReader.Close();
                }
            }
            finally
            {
                FCommand.Connection.Close();
            }
        }

        public System.Data.DataSet GetEstados()

        {
            // The states and cities are loaded once into the application cache under "Estados" and
            // shared by every request and user after that.
            if (this.Cache["Estados"] == null)

            {
                System.Data.DataSet DataSet = new System.Data.DataSet();

                // Both tables go into one DataSet, so GetCidades can read "cep_cidade" from the
                // same cached object.
                FbDataAdapter2.Fill(DataSet, "cep_uf");
                FbDataAdapter3.Fill(DataSet, "cep_cidade");
                this.Cache["Estados"] = DataSet;
            }
            System.Data.DataSet opResult = (System.Data.DataSet) this.Cache["Estados"];
            return opResult;
        }

        public System.Data.DataView GetCidades(object ucodigo)

        {
            // Each call builds a new view over the shared cached city table, so filtering does not
            // affect other requests.
            System.Data.DataView DataView = new System.Data.DataView();

            DataView.Table = GetEstados().Tables["cep_cidade"];
            // The filter text is built from the state code. For example, "12" gives "cuf_codigo =
            // 12".
            DataView.RowFilter = "cuf_codigo = " + ucodigo.ToString();
            System.Data.DataView opResult = DataView;
            return opResult;
        }

        #endregion
    }
}
