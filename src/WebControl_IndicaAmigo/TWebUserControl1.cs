/*
 * Lets a visitor send an HTML invitation e-mail to up to five friends through authenticated SMTP.
 * ButtonEnviar_Click checks page validation and loads SMTP credentials from application settings
 * into static fields of the unit class. It then builds a MailMessage there, with the sender as
 * From and Reply-To and the friends as Bcc, and rejects entries that skip the first slot. Finally
 * it sends and reports the outcome through MessageBox1, while ButtonSair_Click leaves for
 * Default.aspx. Because the message and credentials live in static fields, every instance of the
 * control reads and overwrites the same values.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Mail;
using ControleMessageBox;
using WebControl_IndicaAmigo.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
namespace WebControl_IndicaAmigo
{
	[TUnitName("WebControl_IndicaAmigo")]
	public class TWebUserControl1 : System.Web.UI.UserControl
	{
		/// <summary>
		/// Sender's name: uppercased, used in From and inserted twice into the body after HTML
		/// encoding.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TextNome;
		protected System.Web.UI.WebControls.TextBox TextEmail;
		/// <summary>
		/// Friend address boxes 1 to 5: slot 1 must be filled whenever any later slot is, and
		/// non-empty ones are lowercased and joined into Bcc.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TextEmail1;
		protected System.Web.UI.WebControls.TextBox TextEmail2;
		protected System.Web.UI.WebControls.TextBox TextEmail3;
		protected System.Web.UI.WebControls.TextBox TextEmail4;
		protected System.Web.UI.WebControls.TextBox TextEmail5;
		protected System.Web.UI.WebControls.Button ButtonEnviar;
		protected System.Web.UI.WebControls.Button ButtonSair;
		/// <summary>
		/// Shows every outcome to the visitor: the sequence error, the send failure or the success
		/// message.
		/// </summary>
		protected ControleMessageBox.MessageBox MessageBox1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;


		/// <summary>
		/// Runs from OnInit, so both button clicks and Load are wired before postback events are
		/// raised.
		/// </summary>
		private void InitializeComponent()
		{
			this.ButtonEnviar.Click += new System.EventHandler(this.ButtonEnviar_Click);
			this.ButtonSair.Click += new System.EventHandler(this.ButtonSair_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
	
		private void ButtonEnviar_Click(System.Object sender, System.EventArgs e)
		{
            // Page.IsValid reflects the page's validators, which ASP.NET runs before a click that
            // causes validation; when it is false, nothing is built or sent and no message is
            // shown.
            if (this.Page.IsValid) 
            {
                // This value is later passed as the smtpauthenticate CDO field.
                WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.cdoBasic =   (byte)1;


                // These settings reads sit outside the try block, so a failure to read a key
                // escapes the handler instead of producing the server error message below.
                WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.username    = ((string)(new System.Configuration.AppSettingsReader().GetValue("WebControl_IndicaAmigo.username", typeof(string))));

                WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.senhaserver = ((string)(new System.Configuration.AppSettingsReader().GetValue("WebControl_IndicaAmigo.senhaserver", typeof(string))));

                // The same server name goes into both the CDO smtpserver field and
                // SmtpMail.SmtpServer.
                WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.servidor    = "smtp.mailhost.example";


                // A fresh MailMessage replaces the previous one on every click, so a message left
                // half-built by an early return is simply discarded next time.
                WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail        = new MailMessage();


                try 
                {
                    WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.From     = TextNome.Text.ToUpper().Replace("\r", "").Replace("\n", "") + "<" + TextEmail.Text.ToLower()  + ">";

                    // Slot 1 starts the Bcc list; the checks below append the later slots to it.
                    WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.Bcc      = TextEmail1.Text.ToLower();

                    WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.Priority = MailPriority.Normal;


                    // Replies go to the sender's lowercased address alone, not to the display form
                    // used in From.
                    WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.Headers.Add("Reply-To", TextEmail.Text.ToLower() );

                    // Each of these four checks compares slot 1 with only one later slot, so gaps
                    // after slot 1 are allowed: slot 1 "x@a" with slot 3 "y@b" passes. Returning
                    // here skips sending and the clearing below, leaving every box as typed.
                    if ((System.String.Compare (TextEmail1.Text, "") == 0) && (System.String.Compare (TextEmail2.Text, "") != 0)) 
                    {
                        MessageBox1.ShowMessage("Faça suas indicações em seqüência, apartir do nº 1!");
                         
                        return;
                    }

                    if ((System.String.Compare (TextEmail1.Text, "") == 0) && (System.String.Compare (TextEmail3.Text, "") != 0)) 
                    {
                        MessageBox1.ShowMessage("Faça suas indicações em seqüência, apartir do nº 1!");
                         
                        return;
                    }


                    if ((System.String.Compare (TextEmail1.Text, "") == 0) && (System.String.Compare (TextEmail4.Text, "") != 0)) 
                    {
                        MessageBox1.ShowMessage("Faça suas indicações em seqüência, apartir do nº 1!");
                         
                        return;
                    }

                    if ((System.String.Compare (TextEmail1.Text, "") == 0) && (System.String.Compare (TextEmail5.Text, "") != 0)) 
                    {
                        MessageBox1.ShowMessage("Faça suas indicações em seqüência, apartir do nº 1!");
                         
                        return;
                    }


                    // Non-empty slots 2 to 5 are appended in order with a "; " separator; for the
                    // example above, Bcc becomes "x@a; y@b".
                    if (System.String.Compare(TextEmail2.Text, "") != 0) 
                    {
                        WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.Bcc = WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.Bcc.ToString() + "; " + TextEmail2.Text.ToLower();
                    }

                    if (System.String.Compare(TextEmail3.Text, "") != 0) 
                    {
                        WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.Bcc = WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.Bcc.ToString() + "; " + TextEmail3.Text.ToLower();
                    }

                    
                    if (System.String.Compare(TextEmail4.Text, "") != 0) 
                    {
                        WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.Bcc = WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.Bcc.ToString() + "; " + TextEmail4.Text.ToLower();
                    }

                    if (System.String.Compare(TextEmail5.Text, "") != 0) 
                    {
                        WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.Bcc = WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.Bcc.ToString() + "; " + TextEmail5.Text.ToLower();
                    }

                    
                    WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.Subject  = "Um(a) amigo(a) está lhe indicando um Site muito Popular!";


					// The body is HTML, which is why the uppercased sender name is HtmlEncoded
					// wherever it is inserted.
					WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.BodyFormat = MailFormat.Html;

					// Image sources and the site link are built from the LOCAL_ADDR and
					// SERVER_PORT server variables of the current request, so they point at the
					// address and port that served this page.
					WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.Body = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\"> "
						                                                            + "<HTML><HEAD> "
						                                                            + "<META http-equiv=Content-Type content=\"text/html; charset=iso-8859-1\"> "
						                                                            + "<META content=\"MSHTML 6.00.2900.2180\" name=GENERATOR> "
						                                                            + "<STYLE></STYLE> "
						                                                            + "</HEAD> "
						                                                            + "<body link=\"#333333\" vlink=\"#000000\" alink=\"#999999\"> "
						                                                            + "<p align=center> "
						                                                            + "<TABLE cellSpacing=0 cellPadding=0 width=548 align=center> "
						                                                            + "<TBODY> "
						                                                            + "<TR> "
						                                                            + "<TD> "
						                                                            + "<IMG height=124 src=\"http://" + HttpContext.Current.Request.ServerVariables["LOCAL_ADDR"] + ":" + HttpContext.Current.Request.ServerVariables["SERVER_PORT"] + "/imagens/topo_email.gif\" width=548 alt=\"Velleria - O Classificado mais Popular da Internet\"></TD></TR> "
						                                                            + "<TR> "
						                                                            + "<TD style=\"PADDING-RIGHT: 25px; PADDING-LEFT: 25px; PADDING-BOTTOM: 25px; FONT: 12px Arial, Helvetica, sans-serif; PADDING-TOP: 25px\" vAlign=top background=http://" + HttpContext.Current.Request.ServerVariables["LOCAL_ADDR"] + ":" + HttpContext.Current.Request.ServerVariables["SERVER_PORT"] + "/imagens/fundo_email.gif> "
						                                                            + "<P>Você tem uma indicação especial do(a) Amigo(a): <b>" + HttpUtility.HtmlEncode(TextNome.Text.ToUpper()) + "</b><br><br> "
						                                                            + "<br>Olá Amigo(a), tudo bem?<br><br> "
						                                                            + "Conheci um Site de Classificado Grátis muito interessante e útil, onde se pode encontrar <br> de tudo basta pesquisar.<br> "
						                                                            + "<br> "
						                                                            + "Lá tem uma grande variedade de ofertas em produtos e serviços fiquei impressionado(a)!<br> "
						                                                            + "<br> "
						                                                            + "Já fiz meu cadastro que foi rápido e fácil, e já estou anunciando gratuitamente, é uma maravilha.<br> "
						                                                            + "<br> "
						                                                            + "Eu gostei demais, e recomendo que você também acesse este Site, se possível agora!<br> "
						                                                            + "<br> "
						                                                            + "O Site de que estou falando é o: <a target=\"_blank\" title=\"O Classificado mais Popular da Internet\" href=\"http://" + HttpContext.Current.Request.ServerVariables["LOCAL_ADDR"] + ":" + HttpContext.Current.Request.ServerVariables["SERVER_PORT"] + "\">www.Velleria.example</a> dar uma conferida.<br> "
						                                                            + "<br> "
						                                                            + "Abraços,<br> "
						                                                            + "<br>" + HttpUtility.HtmlEncode(TextNome.Text.ToUpper()) + "</P> "
						                                                            + "<hr color=\"#666666\" size=\"1\" width=\"498\"> "
						                                                            + "<center><font size=\"1\" face=\"Tahoma\"><b>Não é SPAM</b>: Você recebeu este e-mail porque foi indicado(a) no Site por alguém que lhe conhece.</font></center> "
						                                                            + "</TD></TR> "
						                                                            + "<TR> "
						                                                            + "<TD> "
						                                                            + "<IMG height=24 src=\"http://" + HttpContext.Current.Request.ServerVariables["LOCAL_ADDR"] + ":" + HttpContext.Current.Request.ServerVariables["SERVER_PORT"] + "/imagens/rodape_email.gif\" width=548 alt=\"Copyright © Velleria - Todos os direitos reservados. All Rights Reserved.\"></TD></TR> "                                                                                                                                               
						                                                            + "</TBODY> "
						                                                            + "</TABLE> "
						                                                            + "</p> "
						                                                            + "</BODY></HTML>";

                    // These CDO configuration fields carry the authentication mode, user name,
                    // password, server and port 25 into the send.
                    WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate", WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.cdoBasic);

                    WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusername", WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.username);

                    WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendpassword", WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.senhaserver);

                    WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserver", WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.servidor);

                    WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserverport", "25");


                    // SmtpMail.Send delivers through the server named here.
                    SmtpMail.SmtpServer = WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.servidor;


                    SmtpMail.Send (WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo.Mail);

                }

                catch (System.Exception)
                {
                    // Any exception from building or sending lands here; returning before the
                    // boxes are cleared lets the visitor retry without retyping.
                    MessageBox1.ShowMessage("Erro no servidor de mensagens. Por favor, se informou endereço eletrônico, verifique o endereço de e-mail ou tente executar esta operação após alguns horas.");
                    return;
                }

                // Only the five friend boxes are cleared after a successful send; the name and
                // sender e-mail stay filled for another round.
                TextEmail1.Text = default(System.String);
                TextEmail2.Text = default(System.String);
                TextEmail3.Text = default(System.String);
                TextEmail4.Text = default(System.String);
                TextEmail5.Text = default(System.String);

                MessageBox1.ShowMessage ("Indicação enviada com sucesso!");

            }
		}

		private void ButtonSair_Click(System.Object sender, System.EventArgs e)
		{
            // Leaves the control without sending anything; Redirect ends the current response.
            Response.Redirect ("Default.aspx");
		}
        
		/// <summary>
		/// Delphi metaclass for this control. Its static constructor builds the single Instance and
		/// then runs this control's static constructor, which runs the WebControl_IndicaAmigo unit
		/// class's, so the static mail fields used above are initialized before use.
		/// </summary>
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
			  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWebUserControl1).TypeHandle);
			}
			public virtual Object CreateInstance()
			{
			  return new TWebUserControl1();
			}
		}

		static TWebUserControl1()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo).TypeHandle);
		}
		public TWebUserControl1()
		{
		}
		#region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the click and load handlers are attached
        /// before any later page phase can raise them.
        /// </summary>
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
