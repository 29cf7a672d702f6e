/*
 * Resets a user's password. When Button1 is pressed, the typed e-mail is looked up
 * case-insensitively; if found, a ten-digit temporary password is generated, its form from
 * UnCliptografia.Criptografia is stored for that user, and the plain digits are sent to the
 * address by SMTP. SenhaTemp carries the password from GeraSenha to EnviaEmailSenha. It is set to
 * null when the update fails, so no e-mail is sent. Button2 returns to Default.aspx.
 */
namespace NovaSenha {
    using System;
    using System.Data;

    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using ControleMessageBox;
    using FirebirdSql.Data.FirebirdClient;
    using System.Web.Mail;

    [Borland.Delphi.TUnitName("NovaSenha")]
    public class TWebForm1 : System.Web.UI.Page {
        protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitulo;
        protected System.Web.UI.WebControls.TextBox TextMail;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected ControleMessageBox.MessageBox MessageBox1;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand1;
        protected FirebirdSql.Data.FirebirdClient.FbConnection FbConnection1;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand2;
        /// <summary>
        /// Written only by GeraSenha and read by Button1_Click and EnviaEmailSenha. Null means the
        /// stored password was not updated.
        /// </summary>
        internal object SenhaTemp;

        private void InitializeComponent() {
            System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();

            FbCommand1 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            FbConnection1 = new FirebirdSql.Data.FirebirdClient.FbConnection();
            FbCommand2 = new FirebirdSql.Data.FirebirdClient.FbCommand();

            Button1.Click += new EventHandler(Button1_Click);
            Button2.Click += new EventHandler(Button2_Click);
            Load += new EventHandler(Page_Load);

            FbCommand1.CommandText = "select usu_email from usuarios where lower(usu_email) = ?";
            FbCommand1.Connection = FbConnection1;
            FbCommand1.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("EMAIL", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 50, "usu_email"));

            FbConnection1.ConnectionString = configurationAppSettings.GetValue("FbConnection1.ConnectionString", typeof(string)) as string;

            FbCommand2.CommandText = "UPDATE usuarios SET usu_senha = ? WHERE (lower(usu_email) = ?)";
            FbCommand2.Connection = FbConnection1;
            FbCommand2.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("SENHA", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 50, "usu_senha"));
            FbCommand2.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("MAIL", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 50, "usu_email"));
        }

        private void Button2_Click(object sender, EventArgs e) {
            Response.Redirect("Default.aspx");
        }

        /// <summary>
        /// Any exception in the lookup, or one escaping the two helpers, is reported as a read
        /// error. The finally block closes the connection on every path.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e) {
            FbConnection1.Open();
            try {
                FbCommand1.Parameters[0].Value = TextMail.Text.ToLower();
                NovaSenha.Units.NovaSenha.dr = FbCommand1.ExecuteReader();

                if (NovaSenha.Units.NovaSenha.dr.Read()) {
                    // The connection must be closed here, because GeraSenha opens the same
                    // FbConnection again, and opening a connection that is already open throws.
                    FbConnection1.Close();
                    GeraSenha();
                    if (SenhaTemp != null)
                        EnviaEmailSenha();
                } else {
                    MessageBox1.ShowMessage("E-mail não cadastrado ou incorreto!");
                }
            } catch {
                MessageBox1.ShowMessage("Erro ao executar a operação de leitura dos dados!");
            } finally {
                FbConnection1.Close();
            }
        }

        private void Page_Load(object sender, EventArgs e) {
            PageTitulo.InnerText = "Velleria.example - Onde você anuncia e encontra tudo";
        }

        protected override void OnInit(EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Ten cryptographic random bytes each become one decimal digit. SoNumeros keeps only
        /// digits, so it returns the same ten characters. The value is stored only after passing
        /// through Criptografia. Any failure sets SenhaTemp to null and shows a write error.
        /// </summary>
        internal void GeraSenha() {
            FbConnection1.Open();
            try {
                FbCommand2.Parameters[1].Value = TextMail.Text.ToLower();
                byte[] aleatorio = new byte[10];
                new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(aleatorio);
                string digitos = "";
                for (int i = 0; i < aleatorio.Length; i++) {
                    // Example: a byte of 237 gives 237 % 10 = 7. Bytes run from 0 to 255, so the
                    // digits 0 to 5 come up slightly more often than 6 to 9.
                    digitos += (aleatorio[i] % 10).ToString();
                }
                SenhaTemp = SoNumeros(digitos);
                FbCommand2.Parameters[0].Value = UnCliptografia.Units.UnCliptografia.Criptografia(SenhaTemp.ToString());
                FbCommand2.ExecuteNonQuery();
            } catch {
                SenhaTemp = null;
                MessageBox1.ShowMessage("Erro ao executar a operação de gravação dos dados!");
            } finally {
                FbConnection1.Close();
            }
        }

        /// <summary>
        /// Fills static members of NovaSenha.Units.NovaSenha and sends an HTML message carrying
        /// SenhaTemp. By the time this runs, the new password is already stored, so a send failure
        /// leaves the user with a password they have not received. Reading the app setting happens
        /// before the try, so a failure there reaches Button1_Click's catch.
        /// </summary>
        internal void EnviaEmailSenha() {
            NovaSenha.Units.NovaSenha.cdoBasic = (byte)1;
            NovaSenha.Units.NovaSenha.username = "smtp";
            NovaSenha.Units.NovaSenha.senhaserver = new System.Configuration.AppSettingsReader().GetValue("NovaSenha.senhaserver", typeof(string)) as string;
            NovaSenha.Units.NovaSenha.servidor = "smtp.mail.example";
            NovaSenha.Units.NovaSenha.Mail = new MailMessage();
            try {
                NovaSenha.Units.NovaSenha.Mail.From = "Velleria<contato@mail.example>";
                NovaSenha.Units.NovaSenha.Mail.To = TextMail.Text.ToLower();
                NovaSenha.Units.NovaSenha.Mail.Subject = "Senha Temporária";
                NovaSenha.Units.NovaSenha.Mail.BodyFormat = MailFormat.Html;
                NovaSenha.Units.NovaSenha.Mail.Body = "<HTML><BODY bgColor=#ffffff><DIV><IMG alt=\"\" hspace=0 src=\"http://"
                            + Request.ServerVariables["LOCAL_ADDR"] + ":" + Request.ServerVariables["SERVER_PORT"]
                            + "/imagens/velleria.gif\" align=baseline border=0></DIV>"
                            + "<DIV>Sr(a).,</DIV>"
                            + "<DIV>&nbsp;</DIV>"
                            + "<DIV>Usuário(a) </DIV>"
                            + "<DIV>&nbsp;</DIV>"
                            + "<DIV>Você solicitou no <A href=\"http://"
                            + Request.ServerVariables["LOCAL_ADDR"] + ":" + Request.ServerVariables["SERVER_PORT"]
                            + "\">www.velleria.example</A>, o cadastro de uma nova senha, segue abaixo a senha temporária para acesso.</DIV><DIV>&nbsp;</DIV>"
                            + "<DIV>Solicitação efetuada em <STRONG>"
                            + DateTime.Now.ToShortDateString()
                            + "</STRONG> através do IP <STRONG>"
                            + Request.UserHostAddress
                            + "</STRONG></DIV>"
                            + "<DIV>&nbsp;</DIV>"
                            + "<DIV>Após efetuar login com esta senha no site, faça alteração para uma senha pessoal.</DIV><br>"
                            + "<DIV><STRONG>Senha Temporária:</STRONG> "
                            + SenhaTemp.ToString()
                            + "<br>"
                            + "<DIV><STRONG>Acesso ao Site: </STRONG> <A href=\"http://"
                            + Request.ServerVariables["LOCAL_ADDR"] + ":" + Request.ServerVariables["SERVER_PORT"]
                            + "/Login.aspx\">Efetuar Login</A>"
                            + "</DIV>"
                            + "<DIV>No caso de não ter sido você a pessoa que solicitou esta alteração, desconsidere esta mensagem e solicite outra senha.</DIV>"
                            + "<DIV>&nbsp;</DIV>"
                            + "<DIV>Cordialmente,</DIV>"
                            + "<DIV>&nbsp;</DIV><DIV>"
                            + "Equipe Velleria"
                            + "<BR> ---------------------------------------- "
                            + "<br> O Classificado mais Popular da Internet<BR><A href=\"http://"
                            + Request.ServerVariables["LOCAL_ADDR"] + ":" + Request.ServerVariables["SERVER_PORT"]
                            + "\">www.velleria.example</A></DIV></BODY></HTML>";
                // These keys are CDO configuration fields that System.Web.Mail passes to the mail
                // transport. A value of 1 for smtpauthenticate selects basic authentication with
                // the username and password fields that follow.
                NovaSenha.Units.NovaSenha.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate", NovaSenha.Units.NovaSenha.cdoBasic);
                NovaSenha.Units.NovaSenha.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusername", NovaSenha.Units.NovaSenha.username);
                NovaSenha.Units.NovaSenha.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendpassword", NovaSenha.Units.NovaSenha.senhaserver);
                NovaSenha.Units.NovaSenha.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserver", NovaSenha.Units.NovaSenha.servidor);
                NovaSenha.Units.NovaSenha.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserverport", "25");
                SmtpMail.SmtpServer = NovaSenha.Units.NovaSenha.servidor;
                SmtpMail.Send(NovaSenha.Units.NovaSenha.Mail);
                MessageBox1.ShowMessage("Solicitação enviada com sucesso!");
            } catch {
                MessageBox1.ShowMessage("Erro no servidor de e-mails. Por favor, verifique o endereço de e-mail informado ou tente executar esta operação após alguns minutos.");
            }
        }

        /// <summary>
        /// Cont runs from 1 to Tam and reads index Cont-1, so each character is checked once. A
        /// null or empty input returns "". Example: "a1b2" returns "12".
        /// </summary>
        public string SoNumeros([System.Runtime.InteropServices.In] string Texto) {
            int Cont, Tam;
            string Aux = "";

            Tam = Texto != null ? Texto.Length : 0;
            Cont = 1 ;
            while (Cont <= Tam) {
                switch (Texto[Cont - 1]) {
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                        Aux += Texto.Substring(Cont - 1, 1);
                        break;
                }
                Cont++;
            }
            return Aux;
        }
    }
}
