/*
 * Shows one classified ad, chosen by the anun_cod query string, and on the first request also runs
 * upkeep on all ads depending on the server hour. SelecionaAnuncio fills the labels, and Page_Load
 * then writes back the ad's view count plus one. Between hours 7 and 11, confirmed ads dated today
 * or earlier are bound to DataGrid. Its ItemDataBound handler emails each owner and sets the ad's
 * confirmation to '2'. Between hours 19 and 5, image files of expired '2' ads are deleted through
 * DataGridImg, then the rows themselves through DataGrid. Shared state lives in static members of
 * Classificados.Units.Classificados: the reader, view counter, current ad code and mail settings.
 */
using Borland.Delphi;
namespace Classificados {
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using FirebirdSql.Data.FirebirdClient;
	using ControleMessageBox;
	using System.Data;
	using System.Drawing;
	using System.Configuration;

	[Borland.Delphi.TUnitName("Classificados")]
	public class TWebForm1 : System.Web.UI.Page {

		#region Controles
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitulo;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		/// <summary>
		/// Shared by every command on the page; each operation opens it and closes it again in a
		/// finally block.
		/// </summary>
		protected FirebirdSql.Data.FirebirdClient.FbConnection FbConnection1;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand1;
		/// <summary>
		/// Failures in reading, writing or mailing are reported through this control rather than
		/// thrown to the page.
		/// </summary>
		protected ControleMessageBox.MessageBox MessageBox1;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		/// <summary>
		/// Filled by FbDataAdapterVerifica with a different query in each hour window, then bound
		/// to DataGrid.
		/// </summary>
		protected System.Data.DataSet DataSet1;
		/// <summary>
		/// Its UpdateCommand and DeleteCommand are never run through the adapter's Update;
		/// ExecutarCommandAviso executes them directly, one row at a time.
		/// </summary>
		protected FirebirdSql.Data.FirebirdClient.FbDataAdapter FbDataAdapterVerifica;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand4;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand5;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand6;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand7;
		/// <summary>
		/// Cell indexes in DataGrid_ItemDataBound follow the morning query's column order: 0 code,
		/// 1 title, 2 date, 3 user name, 4 email, 5 views.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DataGrid;
		/// <summary>
		/// Bound to the image-path query, so cell 0 holds anun_imagem.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DataGridImg;
		protected FirebirdSql.Data.FirebirdClient.FbDataAdapter FbDataAdapterImg;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand3;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand8;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand9;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand10;
		protected System.Data.DataSet DataSet2;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button3;
		protected FirebirdSql.Data.FirebirdClient.FbDataAdapter FbDA_ContaAnuncio;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand11;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand12;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand13;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand14;
		/// <summary>
		/// Uses positional '?' placeholders, so parameter 0 is the new view count and parameter 1
		/// is the ad code.
		/// </summary>
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommandSomaV;
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Reads the connection string from application settings, sets up the SQL and parameters of
		/// each command, and wires the button, grid and Load handlers; OnInit must call it before
		/// Load fires.
		/// </summary>
		private void InitializeComponent()
		{    
			System.Configuration.AppSettingsReader AppSettingsReader1;
			AppSettingsReader1 = new System.Configuration.AppSettingsReader();
			this.FbConnection1 = new FirebirdSql.Data.FirebirdClient.FbConnection();
			this.FbCommand1 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.DataSet1 = new System.Data.DataSet();
			this.FbDataAdapterVerifica = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
			this.FbCommand7 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand5 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand4 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand6 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbDataAdapterImg = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
			this.FbCommand10 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand8 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand3 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand9 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.DataSet2 = new System.Data.DataSet();
			this.FbDA_ContaAnuncio = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
			this.FbCommand14 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand12 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand11 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand13 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommandSomaV = new FirebirdSql.Data.FirebirdClient.FbCommand();
			((System.ComponentModel.ISupportInitialize)(this.DataSet1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataSet2)).BeginInit();
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.LinkButton1.Click += new System.EventHandler(this.LinkButton1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.DataGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid_ItemDataBound);
			this.DataGridImg.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGridImg_ItemDataBound);
			this.FbConnection1.ConnectionString = ((string)(AppSettingsReader1.GetValue("FbConnection1.ConnectionString", typeof(string))));
			this.FbCommand1.CommandText = "select anun_cod, anun_secao, anun_titulo, anun_descricao, anun_imagem, anun_data" +
				", anun_confirmacao, anun_visualizacao, usu_nome, usu_cidade, usu_estado, usu_te" +
				"lefone, usu_email from anuncios, usuarios where anuncios.usu_cod = usuarios.usu" +
				"_cod and anun_cod = ?";
			this.FbCommand1.Connection = this.FbConnection1;
			this.FbCommand1.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("ANUNCIO", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "anun_cod", System.Data.DataRowVersion.Current, null));
			this.DataSet1.DataSetName = "NewDataSet";
			this.DataSet1.Locale = new System.Globalization.CultureInfo("pt-BR");
			this.FbDataAdapterVerifica.DeleteCommand = this.FbCommand7;
			this.FbDataAdapterVerifica.InsertCommand = this.FbCommand5;
			this.FbDataAdapterVerifica.SelectCommand = this.FbCommand4;
			this.FbDataAdapterVerifica.UpdateCommand = this.FbCommand6;
			this.FbCommand7.CommandText = "DELETE FROM ANUNCIOS WHERE (anun_data < CURRENT_DATE and anun_confirmacao = \'2\') " +
				"";
			this.FbCommand7.Connection = this.FbConnection1;
			this.FbCommand7.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p1", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ANUN_COD", System.Data.DataRowVersion.Original, null));
			this.FbCommand5.Connection = this.FbConnection1;
			this.FbCommand4.CommandText = "select anun_cod, anun_titulo, anun_data, usu_nome, usu_email, anun_visualizacao f" +
				"rom anuncios, usuarios where anun_data <= CURRENT_DATE and anun_confirmacao = \'1" +
				"\' and anuncios.usu_cod = usuarios.usu_cod order by 2";
			this.FbCommand4.Connection = this.FbConnection1;
			this.FbCommand6.CommandText = "UPDATE ANUNCIOS SET ANUN_CONFIRMACAO = @p2 where (ANUN_COD = @p1)";
			this.FbCommand6.Connection = this.FbConnection1;
			this.FbCommand6.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p1", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 4, "ANUN_COD"));
			this.FbCommand6.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p2", FirebirdSql.Data.FirebirdClient.FbDbType.Char, 1, System.Data.ParameterDirection.Input, true, ((System.Byte)(0)), ((System.Byte)(0)), "ANUN_CONFIRMACAO", System.Data.DataRowVersion.Current, null));
			this.FbDataAdapterImg.DeleteCommand = this.FbCommand10;
			this.FbDataAdapterImg.InsertCommand = this.FbCommand8;
			this.FbDataAdapterImg.SelectCommand = this.FbCommand3;
			this.FbDataAdapterImg.UpdateCommand = this.FbCommand9;
			this.FbCommand3.CommandText = "select anun_imagem from anuncios where anun_data < CURRENT_DATE and anun_imagem " +
				"is not null and anun_confirmacao = \'2\' order by 1";
			this.FbCommand3.Connection = this.FbConnection1;
			this.DataSet2.DataSetName = "NewDataSet";
			this.DataSet2.Locale = new System.Globalization.CultureInfo("pt-BR");
			this.FbDA_ContaAnuncio.DeleteCommand = this.FbCommand14;
			this.FbDA_ContaAnuncio.InsertCommand = this.FbCommand12;
			this.FbDA_ContaAnuncio.SelectCommand = this.FbCommand11;
			this.FbDA_ContaAnuncio.UpdateCommand = this.FbCommand13;
			this.FbCommand14.Connection = this.FbConnection1;
			this.FbCommand12.Connection = this.FbConnection1;
			this.FbCommand11.Connection = this.FbConnection1;
			this.FbCommand13.CommandText = "UPDATE ANUNCIOS SET ANUN_VISUALIZACAO = @p2 WHERE (ANUN_COD = @p1)";
			this.FbCommand13.Connection = this.FbConnection1;
			this.FbCommand13.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p1", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ANUN_COD", System.Data.DataRowVersion.Current, null));
			this.FbCommand13.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@p2", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, System.Data.ParameterDirection.Input, true, ((System.Byte)(0)), ((System.Byte)(0)), "ANUN_VISUALIZACAO", System.Data.DataRowVersion.Current, null));
			this.FbCommandSomaV.CommandText = "UPDATE ANUNCIOS SET ANUN_VISUALIZACAO = ? WHERE (ANUN_COD = ?)";
			this.FbCommandSomaV.Connection = this.FbConnection1;
			this.FbCommandSomaV.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("VISUALIZACAO", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "anun_visualizacao", System.Data.DataRowVersion.Current, null));
			this.FbCommandSomaV.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("COD", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "anun_cod", System.Data.DataRowVersion.Current, null));
			this.Load += new System.EventHandler(this.Page_Load);
			((System.ComponentModel.ISupportInitialize)(this.DataSet1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataSet2)).EndInit();
		}
		#endregion

		/// <summary>
		/// A visitor with no Usuario in session must log in before posting an ad.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			if(Session["Usuario"] == null)
			{
				Response.Redirect("Login.aspx");
			}
			else
			{
				Response.Redirect("Anuncio.aspx");
			}
		}

		private void LinkButton1_Click(object sender, System.EventArgs e)
		{
			// HtmlDecode undoes the HtmlEncode applied in SelecionaAnuncio, so the mailto address
			// and subject use the raw owner email and ad title.
			Response.Redirect("mailto:" + Server.HtmlDecode(LinkButton1.Text.ToString()) + "?subject=" + Server.HtmlDecode(Label1.Text.ToString()));
		}

		/// <summary>
		/// Runs once for each row that Page_Load binds to DataGrid, so the maintenance actions
		/// happen during DataBind.
		/// </summary>
		private void DataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Header, footer and separator rows hold no ad data and are skipped.
			if( e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem )
			{
				// Same morning window as in Page_Load, so in this branch the row comes from the
				// six-column query of confirmed ads.
				if(System.DateTime.Now.Hour > 06 && System.DateTime.Now.Hour < 12)
				{
					// Stored so that ExecutarCommandAviso can set @p1 to this row's code.
					Classificados.Units.Classificados.CodigoAnun = e.Item.Cells[0].Text.ToString();
					// Cell 5 is anun_visualizacao; the value is only printed in the mail body.
					visualizacoes = e.Item.Cells[5].Text;
					
					if(visualizacoes == null)
					{
						visualizacoes = 0;
					}

					// SMTP settings for basic authentication; the password comes from application
					// settings under the Classificados.senhaserver key.
					Classificados.Units.Classificados.cdoBasic = 1;
					Classificados.Units.Classificados.username = "smtp";
					Classificados.Units.Classificados.senhaserver = ((string)(new System.Configuration.AppSettingsReader().GetValue("Classificados.senhaserver", typeof(string))));
					Classificados.Units.Classificados.servidor = "smtp.velleria.example";
					// A new message is built for each row, replacing the one kept from the
					// previous row.
					Classificados.Units.Classificados.Mail = new System.Web.Mail.MailMessage();
					try
					{
						Classificados.Units.Classificados.Mail.From = "Velleria<velleria@velleria.example>";
						// Cell 4 is the owner's email, lower-cased before use as the recipient.
						Classificados.Units.Classificados.Mail.To = e.Item.Cells[4].Text.ToLower();
						Classificados.Units.Classificados.Mail.Bcc = "velleria@velleria.example";
						Classificados.Units.Classificados.Mail.Subject = "Seu anúncio será finalizado!";
						Classificados.Units.Classificados.Mail.BodyFormat = System.Web.Mail.MailFormat.Html;
						Classificados.Units.Classificados.Mail.Body = "" +
							"<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\"> " +
							"<HTML><HEAD> " +
							"<META http-equiv=Content-Type content=\"text/html; charset=iso-8859-1\"> " +
							"<META content=\"MSHTML 6.00.2900.2180\" name=GENERATOR> " +
							"<STYLE></STYLE> " +
							"</HEAD> " +
							"<p align=center><body link=\"#333333\" vlink=\"#000000\" alink=\"#999999\"> " +
							"<TABLE cellSpacing=0 cellPadding=0 width=548 align=center> " +
							"<TBODY> " +
							"<TR> " +
							"<TD> " +
							"<IMG height=124 src=\"http://www.velleria.example/imagens/topo_email.gif\" width=548 alt=\"Velleria - O Classificado mais Popular da Internet\"></TD></TR> " +
							"<TR> " +
							"<TD style=\"PADDING-RIGHT: 25px; PADDING-LEFT: 25px; PADDING-BOTTOM: 25px; FONT: 12px Arial, Helvetica, sans-serif; PADDING-TOP: 25px\" vAlign=top background=http://www.velleria.example/imagens/fundo_email.gif> " +
							"<div align=\"center\"> " +
							"<center> " +
							"<table border=\"0\" cellspacing=\"0\" style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"498\" cellpadding=\"0\" id=\"AutoNumber1\"> " +
							"<tr> " +
							"<td> " +
							"<p style=\"margin-top: 0; margin-bottom: 0\"><span style=\"font-size: 9pt\"> " +
							"Prezado(a),</span></td> " +
							"</tr> " +
							"<tr> " +
							"<td> " +
							"<p style=\"margin-top: 0; margin-bottom: 0\"> " +
							"<span style=\"font-size: 9pt; font-weight: 700\">" + e.Item.Cells[3].Text.ToString() + "</span></td> " +
							"</tr> " +
							"<tr> " +
							"<td> " +
							"<p style=\"margin-top: 0; margin-bottom: 0\">&nbsp;</td> " +
							"</tr> " +
							"<tr> " +
							"<td> " +
							"<p style=\"margin-top: 0; margin-bottom: 0\" align=\"justify\"> " +
							"<span style=\"font-size: 9pt\">Seu anúncio publicado no Site Velleria será " +
							"finalizado em algumas horas.<br> " +
							"<br> " +
							"Para continuar utilizando gratuitamente este serviço de classificado " +
							"acesse agora mesmo o Site. Faça login em sua conta de usuário, caso o seu " +
							"anúncio ainda esteja acessível, será possível alterar o tempo de duração, " +
							"título, descrição e imagem.<br> " +
							"<br> " +
							"Caso o anúncio tenha sido finalizado, cadastre um novo e continue a " +
							"participar do maior conteúdo de negócios nacionais em classificados grátis " +
							"que mais cresce na Internet.</span></td> " +
							"</tr> " +
							"<tr> " +
							"<td> " +
							"<p style=\"margin-top: 0; margin-bottom: 0\">&nbsp;</td> " +
							"</tr> " +
							"<tr> " +
							"<td> " +
							"<div align=\"left\"> " +
							"<table border=\"0\" cellspacing=\"0\" style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"497\" cellpadding=\"0\" id=\"AutoNumber2\"> " +
							"<tr> " +
							"<td width=\"117\"> " +
							"<p style=\"margin-top: 0; margin-bottom: 0\"> " +
							"<span style=\"font-size: 9pt\">Anúncio:</span></td> " +
							"<td width=\"380\"> " +
							"<p style=\"margin-top: 0; margin-bottom: 0\"> " +
							"<span style=\"font-size: 9pt; font-weight: 700\"> " +
							"<a target=\"_blank\" href=\"http://www.velleria.example/classificados.aspx?anun_cod=" + e.Item.Cells[0].Text.ToString() + "\">" + e.Item.Cells[1].Text.ToString() + "</a></span></td> " +
							"</tr> " +
							"<tr> " +
							"<td width=\"117\"> " +
							"<p style=\"margin-top: 0; margin-bottom: 0\"> " +
							"<span style=\"font-size: 9pt\">Visualizações:</span></td> " +
							"<td width=\"380\"> " +
							"<p style=\"margin-top: 0; margin-bottom: 0\"> " +
							"<span style=\"font-size: 9pt; font-weight: 700\">" + visualizacoes.ToString() + "</span></td> " +
							"</tr> " +
							"<tr> " +
							"<td width=\"117\"> " +
							"<p style=\"margin-top: 0; margin-bottom: 0\"> " +
							"<span style=\"font-size: 9pt\">Data de Finalização:</span></td> " +
							"<td width=\"380\"> " +
							"<p style=\"margin-top: 0; margin-bottom: 0\"> " +
							"<span style=\"font-size: 9pt; font-weight: 700\">" + String.Format("{0:dd/MM/yyyy}", System.Convert.ToDateTime(e.Item.Cells[2].Text)) + "</span></td> " +
							"</tr> " +
							"<tr> " +
							"<td width=\"117\"> " +
							"<p style=\"margin-top: 0; margin-bottom: 0\">&nbsp;</td> " +
							"<td width=\"380\"> " +
							"<p style=\"margin-top: 0; margin-bottom: 0\">&nbsp;</td> " +
							"</tr> " +
							"<tr> " +
							"<td width=\"497\" colspan=\"2\" height=\"25\" bgcolor=\"#FCCC4D\"> " +
							"<p style=\"margin-top: 0; margin-bottom: 0\" align=\"center\"> " +
							"<span style=\"font-weight: 700\"> " +
							"<a style=\"text-decoration: none\" target=\"_blank\" href=\"http://www.velleria.example/Login.aspx\"> " +
							"<font size=\"2\" color=\"#FFFFFF\">Acessar o Site Agora!</font></a></span></td> " +
							"</tr> " +
							"</table> " +
							"</div> " +
							"</td> " +
							"</tr> " +
							"<tr> " +
							"<td> " +
							"<p style=\"margin-top: 0; margin-bottom: 0\">&nbsp;</td> " +
							"</tr> " +
							"<tr> " +
							"<td> " +
							"<p style=\"margin-top: 0; margin-bottom: 0\"><span style=\"font-size: 9pt\"> " +
							"Obrigado por utilizar nossos serviços, e continue conosco!<br> " +
							"<br> " +
							"Classificado Grátis,<br> " +
							"<br> " +
							"<a target=\"_blank\" href=\"http://www.velleria.example\">www.velleria.example</a></span></td> " +
							"</tr> " +
							"<tr> " +
							"<td> " +
							"<p style=\"margin-top: 0; margin-bottom: 0\">&nbsp;</td> " +
							"</tr> " +
							"<tr> " +
							"<td> " +
							"</td> " +
							"</tr> " +
							"</table> " +
							"</center> " +
							"</div> " +
							"<P style=\"margin-top: 0; margin-bottom: 0\"><font size=\"1\" face=\"Tahoma\"> " +
							"<font color=\"#333333\"><b>Não é SPAM</b></font><font color=\"#666666\">: Você recebeu este e-mail porque está cadastrado(a) no Site Velleria. Para cancelar seu cadastro, </font> " +
							"<a target=\"_blank\" href=\"http://www.velleria.example/Login.aspx\"> " +
							"<font color=\"#666666\">clique aqui</font></a><font color=\"#666666\">.</font></font></P> " +							
							"</TD></TR> " +
							"<TR> " +
							"<TD> " +
							"<IMG height=24 src=\"http://www.velleria.example/imagens/rodape_email.gif\" width=548 alt=\"Copyright © VELLERIA - Todos os direitos reservados. All Rights Reserved.\"></TD></TR> " +
							"</TBODY> " +
							"</TABLE> " +
							"</p></BODY></HTML>"
							;
						// These CDO configuration fields carry the auth mode, user name, password,
						// server and port 25 along with the message.
						Classificados.Units.Classificados.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate",Classificados.Units.Classificados.cdoBasic);
						Classificados.Units.Classificados.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusername",Classificados.Units.Classificados.username);
						Classificados.Units.Classificados.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendpassword",Classificados.Units.Classificados.senhaserver);
						Classificados.Units.Classificados.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserver",Classificados.Units.Classificados.servidor);
						Classificados.Units.Classificados.Mail.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserverport","25");
						System.Web.Mail.SmtpMail.SmtpServer = Classificados.Units.Classificados.servidor;
						System.Web.Mail.SmtpMail.Send(Classificados.Units.Classificados.Mail);
						
					}
					catch(Exception ne)
					{
						// A mail failure is only reported; the confirmation update below still
						// runs for this row.
						MessageBox1.ShowMessage("Houve um erro no servidor postal, desculpe o transtorno!");
					}
					
					// Sets anun_confirmacao to '2' for the row's code, which moves the ad into the
					// set that the night queries pick up once its date has passed.
					ExecutarCommandAviso(FbDataAdapterVerifica.UpdateCommand);

				}

				// Night window: hours 19 to 23 and 0 to 5, so it never overlaps the morning branch
				// above.
				if(System.DateTime.Now.Hour > 18 || System.DateTime.Now.Hour < 06)
				{
					// The delete's WHERE clause takes no parameter, so each call removes every
					// expired '2' ad; calls for later rows find nothing left to delete.
					ExecutarCommandAviso(FbDataAdapterVerifica.DeleteCommand);
				}
			}
		}

		/// <summary>
		/// Deletes the image file of each expired ad listed in DataGridImg, but only during the
		/// night window.
		/// </summary>
		private void DataGridImg_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if( e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem )
			{
				if(System.DateTime.Now.Hour > 18 || System.DateTime.Now.Hour < 06)
				{
					// The two placeholder images are shared by many ads and must never be deleted.
					if(e.Item.Cells[0].Text != "imagens/velleria_sem_imagem.gif" && e.Item.Cells[0].Text != "imagens/velleria_100_imagem.gif")
					{
						// Server.MapPath turns the stored relative path into a physical path under
						// the application.
						System.IO.File.Delete(Server.MapPath(e.Item.Cells[0].Text));
					} 
				}
			}
		}

		/// <summary>
		/// Both buttons lead back to Default.aspx.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Default.aspx");
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Default.aspx");
		}

		/// <summary>
		/// The raw anun_cod query-string value; it is null when the parameter is absent.
		/// </summary>
		internal object Anuncio;
		/// <summary>
		/// Holds the view count text of the row being mailed.
		/// </summary>
		internal object visualizacoes;
		private void Page_Load(object sender, System.EventArgs e)
		{
			PageTitulo.InnerText = "Velleria.example - Onde você anuncia e encontra tudo";

			// Read on postbacks too, so the restricted-section redirect below can pass the code
			// along.
			Anuncio = Request.QueryString["anun_cod"];
			
			// Loading the ad, counting the view and running maintenance happen only on the first
			// request, not on postbacks.
			if(IsPostBack == false)
			{
				// Sets AnunVisualizado to the stored count, or to 0 when no row is found or the
				// column is empty.
				SelecionaAnuncio();

				// For example, a stored count of 41 becomes 42 and is written back below.
				Classificados.Units.Classificados.AnunVisualizado = Classificados.Units.Classificados.AnunVisualizado + 1;
	
				FbConnection1.Open();
				try
				{
					FbCommandSomaV.Parameters[1].Value = Anuncio;
					FbCommandSomaV.Parameters[0].Value = Classificados.Units.Classificados.AnunVisualizado.ToString();
					FbCommandSomaV.ExecuteNonQuery();
				}
				catch (Exception)
				{
					MessageBox1.ShowMessage("Erro ao executar a operação de gravação dos dados!");
				}
				finally
				{
					FbConnection1.Close();
				}
				

				// Morning window, hours 7 to 11; hour 6 and hours 12 to 18 run no maintenance.
				if(System.DateTime.Now.Hour > 06 && System.DateTime.Now.Hour < 12)
				{
					// Replaces the designer query's order by 2 with order by 1, keeping the column
					// order the handler's cell indexes depend on.
					FbDataAdapterVerifica.SelectCommand.CommandText = "select anun_cod, anun_titulo, anun_data, usu_nome, usu_email, anun_visualizacao from anuncios, usuarios where anun_data <= CURRENT_DATE and anun_confirmacao = '1' and anuncios.usu_cod = usuarios.usu_cod order by 1";
					FbDataAdapterVerifica.Fill(DataSet1);	
		
					this.DataGrid.DataSource = DataSet1;
					this.DataGrid.DataBind();
				}

				if(System.DateTime.Now.Hour > 18 || System.DateTime.Now.Hour < 06)
				{
					// Image paths must be filled and their files deleted first; the rows are
					// removed when DataGrid is bound below, after which this query would return
					// nothing.
					FbDataAdapterImg.Fill(DataSet2);	
		
					this.DataGridImg.DataSource = DataSet2;
					this.DataGridImg.DataBind();

					// Only the code is needed here, because the night branch of
					// DataGrid_ItemDataBound runs only the delete.
					FbDataAdapterVerifica.SelectCommand.CommandText = "select anun_cod from anuncios where anun_data < CURRENT_DATE and anun_confirmacao = '2' order by 1";
					FbDataAdapterVerifica.Fill(DataSet1);	
		
					this.DataGrid.DataSource = DataSet1;
					this.DataGrid.DataBind();
				}
				
			}

			// Runs on every request, after any maintenance; an empty title means SelecionaAnuncio
			// found no ad, so the visitor is redirected.
			if(Label1.Text.ToString().Trim() == "")
			{
				Response.Redirect("SemAnuncio.aspx");
			}
			
			
			// Ads in this section are shown on a separate page, which receives the same ad code.
			if(Label2.Text.ToString().Trim() == "SEXO - Profissionais")
			{
				Response.Redirect("AnuncioRestrito.aspx?anun_cod=" + Anuncio.ToString());
			}
		}	
		
		/// <summary>
		/// Reads the ad and its owner's details by code through FbCommand1 and HTML-encodes each
		/// value into a label; if no row matches, the labels keep their previous text.
		/// </summary>
		internal void SelecionaAnuncio()
		{
			Classificados.Units.Classificados.AnunVisualizado = 0;

			FbConnection1.Open();
			try
			{
				FbCommand1.Parameters[0].Value = Anuncio;
				Classificados.Units.Classificados.dr = FbCommand1.ExecuteReader();

				if(Classificados.Units.Classificados.dr.Read())
				{
					Label1.Text = Server.HtmlEncode(Classificados.Units.Classificados.dr["anun_titulo"].ToString());
					Label2.Text = Server.HtmlEncode(Classificados.Units.Classificados.dr["anun_secao"].ToString());
					Label3.Text = Server.HtmlEncode(Classificados.Units.Classificados.dr["usu_nome"].ToString());
					Label4.Text = Server.HtmlEncode(Classificados.Units.Classificados.dr["usu_cidade"].ToString());
					Label5.Text = Server.HtmlEncode(Classificados.Units.Classificados.dr["usu_estado"].ToString());
					Label8.Text = Server.HtmlEncode(Classificados.Units.Classificados.dr["usu_nome"].ToString());
					Label9.Text = Server.HtmlEncode(Classificados.Units.Classificados.dr["usu_telefone"].ToString());
					LinkButton1.Text = Server.HtmlEncode(Classificados.Units.Classificados.dr["usu_email"].ToString());
					
					// A database null comes back as DBNull, whose ToString is empty, so only a
					// real value is converted to an int.
					if(Classificados.Units.Classificados.dr["anun_visualizacao"].ToString() != "")
					{
						Classificados.Units.Classificados.AnunVisualizado = System.Convert.ToInt32(Classificados.Units.Classificados.dr["anun_visualizacao"]);
					}

					if(Classificados.Units.Classificados.dr["anun_visualizacao"].ToString() == "")
					{
						Classificados.Units.Classificados.AnunVisualizado = 0;
					}		

					Classificados.Units.Classificados.DataVencimento = System.Convert.ToDateTime(Classificados.Units.Classificados.dr["anun_data"]);		
					// The short-date string round trip leaves today's date at midnight, so the
					// subtraction counts whole days.
					Classificados.Units.Classificados.DataAtual = System.Convert.ToDateTime(System.DateTime.Now.ToShortDateString());
					
					Label6.Text = Convert.ToDouble(Classificados.Units.Classificados.DataVencimento - Classificados.Units.Classificados.DataAtual).ToString() + " Dia(s)";

					if(Convert.ToDouble(Classificados.Units.Classificados.DataVencimento - Classificados.Units.Classificados.DataAtual) == 1)
					{
						Label6.Text = Convert.ToDouble(Classificados.Units.Classificados.DataVencimento - Classificados.Units.Classificados.DataAtual).ToString() + " Dia(s)";
					}                        
                          
                    // Only the description is encoded; the surrounding div is meant to render as
                    // markup.
                    Label7.Text = "<div style=\"overflow-x: hidden; width:439\">" + Server.HtmlEncode(Classificados.Units.Classificados.dr["anun_descricao"].ToString()) + "</div>";
					
					Image1.ImageUrl = Classificados.Units.Classificados.dr["anun_imagem"].ToString();	

					// Ads without an image show a placeholder image instead.
					if(Classificados.Units.Classificados.dr["anun_imagem"].ToString() == "")
					{
						Image1.ImageUrl = "imagens/velleria_100_imagem.gif";
					}
				}				
			}
			catch (Exception)
			{
				MessageBox1.ShowMessage("Erro ao executar a operação de leitura dos dados!");
			}
			finally
			{
				// The reader is null when ExecuteReader failed before assigning it.
				if(Classificados.Units.Classificados.dr != null)
				{
					Classificados.Units.Classificados.dr.Close();
				}
				FbConnection1.Close();
			}
		}
		
		/// <summary>
		/// Runs either FbCommand6 or FbCommand7 on its own connection, using the ad code stored by
		/// DataGrid_ItemDataBound.
		/// </summary>
		internal void ExecutarCommandAviso(FirebirdSql.Data.FirebirdClient.FbCommand Com)
		{
			Com.Connection.Open();
			try
			{
				// When no code has been stored, @p1 keeps whatever value it held before.
				if(Classificados.Units.Classificados.CodigoAnun != null && Classificados.Units.Classificados.CodigoAnun != "")
				{
					Com.Parameters["@p1"].Value = Classificados.Units.Classificados.CodigoAnun;
				}
				// The delete command has no @p2 parameter, so looking it up by name is skipped for
				// it; for the update, '2' is the new confirmation value.
				if(Com != FbDataAdapterVerifica.DeleteCommand)
				{
					Com.Parameters["@p2"].Value = '2';
				}
				Com.ExecuteNonQuery();
			}
			catch (Exception)
			{
				MessageBox1.ShowMessage("Erro ao executar a operação dos dados!");
			}
			finally
			{
				Com.Connection.Close();
			}
		}

		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the connection, commands and handlers
		/// are ready before the rest of the page lifecycle.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		static TWebForm1()
		{
			// Forces the static constructor of Units.Classificados to run before this page first
			// uses its static members.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Classificados).TypeHandle);
		}

		public TWebForm1()
		{
		}
	} // TWebForm1
} // Classificados
