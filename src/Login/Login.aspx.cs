/*
 * Checks a login form against a Firebird users table and, when it matches, records the user in
 * session state and redirects to the ads page. The submit handler looks up the row by lower-cased
 * email, applies the same transform to the typed password as to the stored one, and compares the
 * two strings. InitializeComponent runs from OnInit and builds the connection, the command and its
 * single parameter, and wires the button and Load handlers, so it must run before any of them
 * fire. The other buttons only redirect, and Page_Load shows a confirmation when the query string
 * carries novo=0.
 */
namespace Login
{
	using System;
	
	using Borland.Delphi;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data;
	using FirebirdSql.Data.FirebirdClient;
	using System.Configuration;
	using ControleMessageBox;
	using Login = global::Login;
	[Borland.Delphi.TUnitName("Login")]
	public class TWebForm1 : System.Web.UI.Page
	{

		private void ButFinalizar_Click(System.Object sender, System.EventArgs e)
		{
			// IsValid reflects the required-field validators, so nothing is queried when a
			// required field is empty.
			if (IsValid)
			{
				FbConnection1.Open();
				try
				{
					try
					{
						FbCommand1.Parameters[0].Value = TextMail.Text.ToLower();
						FirebirdSql.Data.FirebirdClient.FbDataReader query = FbCommand1.ExecuteReader();
						// Only the first matching row is read.
						if (query.Read())
						{
							string tmpCliptografia = UnCliptografia.Units.UnCliptografia.Criptografia(TextSenha.Text);
							string tmpSenha = query["usu_senha"].ToString();
							// Object.Equals on two strings is an ordinal, case-sensitive
							// comparison of the transformed password strings.
							if (System.Object.Equals(tmpSenha, tmpCliptografia))
							{
								Session["Usuario"] = query["usu_nome"];
								Session["Codigo"] = query["usu_cod"];
								Session["Email"] = query["usu_email"];
								Session["Novo"] = null;
								Borland.Delphi.TObjectHelper.Free(Request.QueryString["novo"]);
								Session["Autorizado"] = "SIM";
								FbConnection1.Close();
								Response.Redirect("Anuncio.aspx");
							}
						}
						// Reached when no row matches or when the passwords differ.
						MessageBox1.ShowMessage("Dados incorretos!");
					}
					finally
					{
						// Runs on every exit from the inner try, including a redirect.
						FbConnection1.Close();
					}
				}
				catch (Exception _e1)
				{
					// Unwraps non-Exception throws so Delphi's ExceptObject holds the thrown
					// object while the message shows, then it is cleared.
					object E = _e1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) _e1).WrappedException : _e1;
					Borland.Delphi.Units.System.ExceptObject = E;
					MessageBox1.ShowMessage("Erro ao executar a operação de leitura dos dados!");
					Borland.Delphi.Units.System.ExceptObject = null;
				}
			}
		}

		private void ButRegistro_Click(System.Object sender, System.EventArgs e)
		{
			Response.Redirect("Usuario.aspx?novo=0");
		}

		private void ButCancelar_Click(System.Object sender, System.EventArgs e)
		{
			// Only the Usuario key is cleared, and the other session keys keep their values.
			Session["Usuario"] = null;
			Response.Redirect("Default.aspx");
		}

		private void Button2_Click(System.Object sender, System.EventArgs e)
		{
			Response.Redirect("Default.aspx");
		}

		private void Page_Load(System.Object sender, System.EventArgs e)
		{
			PageTitulo.InnerText = "Classificados.example - Login";
			// Only the exact string "0" shows the message. A missing parameter yields null and no
			// message.
			if (System.Object.Equals(Request.QueryString["novo"], "0"))
			{
				MessageBox1.ShowMessage("Seus dados foram submetidos com sucesso! Faça o seu login agora para começar a publicar seus anúncios gratuitamente.");
			}
		}

		static TWebForm1()
		{
			// Runs the static initialization of Login.Units.Login before this page type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Login.Units.Login).TypeHandle);
		}

		public TWebForm1()
		{
		}

		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class MetaClass : Borland.Delphi.TClass
		{
			public static MetaClass Instance = new MetaClass();
			public MetaClass()
			{
				// Binds this metaclass to the TWebForm1 type, and Instance is the single shared
				// metaclass object.
				FInstanceTypeHandle = typeof(Login.TWebForm1).TypeHandle;
			}
			static MetaClass()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Login.TWebForm1).TypeHandle);
			}
			public virtual object CreateInstance()
			{
				return new Login.TWebForm1();
			}
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs first so that Page_Load is attached before the Load event
			// fires.
			base.OnInit(e);
		}
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitulo;
		protected System.Web.UI.WebControls.TextBox TextMail;
		protected System.Web.UI.WebControls.TextBox TextCidade;
		protected System.Web.UI.WebControls.Button ButFinalizar;
		protected System.Web.UI.WebControls.Button ButRegistro;
		protected System.Web.UI.WebControls.TextBox TextSenha;
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void  InitializeComponent()
		{
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			this.FbConnection1 = new FirebirdSql.Data.FirebirdClient.FbConnection();
			this.FbCommand1 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.ButFinalizar.Click += new System.EventHandler(this.ButFinalizar_Click);
			this.ButRegistro.Click += new System.EventHandler(this.ButRegistro_Click);
			this.ButCancelar.Click += new System.EventHandler(this.ButCancelar_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.FbConnection1.ConnectionString = ((string) (configurationAppSettings.GetValue("FbConnection1.ConnectionString", typeof(System.String))));
			this.FbCommand1.CommandText = "select usu_cod,usu_nome,usu_email,usu_senha from usuarios where lower(usu_email) " +
			    "= ?";
			this.FbCommand1.Connection = this.FbConnection1;
			this.FbCommand1.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("EMAIL", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 0, System.Data.ParameterDirection.Input, false, ((System.Byte) (0)), ((System.Byte) (0)), "usu_email", System.Data.DataRowVersion.Current, null));
			this.Load += new System.EventHandler(this.Page_Load);
		}
		/// <summary>
		/// Created in InitializeComponent, with its connection string read from the appSettings key
		/// "FbConnection1.ConnectionString".
		/// </summary>
		protected FirebirdSql.Data.FirebirdClient.FbConnection FbConnection1;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand1;
		protected ControleMessageBox.MessageBox MessageBox1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Button ButCancelar;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		#endregion
	}
}
