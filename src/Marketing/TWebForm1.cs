/*
 * Page with a fixed title and a button back to Default.aspx. During Init it also builds Firebird
 * commands and a data adapter over the anuncios and usuarios tables, all sharing one connection.
 */
namespace Marketing
{
	using global::System;
	using global::System.Web;
	using global::System.Web.UI;
	using global::System.Web.UI.WebControls;
	using global::System.Collections;
	using global::System.ComponentModel;
	using global::System.Drawing;
	
	public class TWebForm1 : Page
	{
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl PageTitulo;
		
		protected global::System.Web.UI.WebControls.Button Button2;
		
		protected global::FirebirdSql.Data.FirebirdClient.FbCommand FbCommAviso;
		
		protected global::FirebirdSql.Data.FirebirdClient.FbConnection FbConnection1;
		
		/// <summary>
		/// Select lists ads confirmed with '1' and dated today or earlier, with the owner's name
		/// and email, ordered by title. Update sets an ad's confirmation flag by anun_cod. Delete
		/// removes ads dated before today whose flag is '2'.
		/// </summary>
		protected global::FirebirdSql.Data.FirebirdClient.FbDataAdapter FbDataAdapterVerifica;
		
		protected global::System.Data.DataSet DataSet1;
		protected global::FirebirdSql.Data.FirebirdClient.FbCommand FbCommand1;
		protected global::FirebirdSql.Data.FirebirdClient.FbCommand FbCommand2;
		protected global::FirebirdSql.Data.FirebirdClient.FbCommand FbCommand3;
		protected global::FirebirdSql.Data.FirebirdClient.FbCommand FbCommand4;
		protected global::ControleMessageBox.MessageBox MessageBox1;
		protected global::FirebirdSql.Data.FirebirdClient.FbCommand FbCommand5;
		/// <summary>
		/// Same query as the adapter's select, but ordered by the first column, anun_cod.
		/// </summary>
		protected global::FirebirdSql.Data.FirebirdClient.FbCommand FbComVerAnun;
		
		protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
		
		protected global::System.Web.UI.WebControls.Label Label1;
		
		protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
		
		/// <summary>
		/// The connection string is read from the app setting "FbConnection1.ConnectionString";
		/// AppSettingsReader throws if that key is absent, so page Init fails.
		/// </summary>
		private void  InitializeComponent()
		{
			this.FbComVerAnun = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbConnection1 = new FirebirdSql.Data.FirebirdClient.FbConnection();
			this.FbCommand4 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.DataSet1 = new System.Data.DataSet();
			this.FbDataAdapterVerifica = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
			this.FbCommand5 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand2 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand1 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand3 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			((global::System.ComponentModel.ISupportInitialize) (this.DataSet1)).BeginInit();
			this.Button2.Click += new global::System.EventHandler(this.Button2_Click);
			this.FbComVerAnun.CommandText = @"select anun_cod, anun_titulo, anun_data, usu_nome, usu_email from anuncios, usuarios where anun_data <= CURRENT_DATE and anun_confirmacao = '1' and anuncios.usu_cod = usuarios.usu_cod order by 1";
			this.FbComVerAnun.Connection = this.FbConnection1;
			this.FbConnection1.ConnectionString = (string)new System.Configuration.AppSettingsReader().GetValue("FbConnection1.ConnectionString", typeof(string));
			this.DataSet1.DataSetName = "NewDataSet";
			this.DataSet1.Locale = new System.Globalization.CultureInfo("pt-BR");
			this.FbDataAdapterVerifica.DeleteCommand = this.FbCommand5;
			this.FbDataAdapterVerifica.InsertCommand = this.FbCommand2;
			this.FbDataAdapterVerifica.SelectCommand = this.FbCommand1;
			this.FbDataAdapterVerifica.UpdateCommand = this.FbCommand3;
			this.FbCommand5.CommandText = "DELETE FROM ANUNCIOS WHERE (anun_data < CURRENT_DATE and anun_confirmacao = \'2\') ";
			this.FbCommand5.Connection = this.FbConnection1;
			this.FbCommand5.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@p1", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, global::System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "anun_cod", global::System.Data.DataRowVersion.Current, null));
			this.FbCommand2.Connection = this.FbConnection1;
			this.FbCommand1.CommandText = "select anun_cod, anun_titulo, anun_data, usu_nome, usu_email from anuncios, usuar" +
				"ios where anun_data <= CURRENT_DATE and anun_confirmacao = \'1\' and anuncios.usu_" +
				"cod = usuarios.usu_cod order by 2";
			this.FbCommand1.Connection = this.FbConnection1;
			this.FbCommand3.CommandText = "UPDATE ANUNCIOS SET ANUN_CONFIRMACAO = @p2 where (ANUN_COD = @p1)";
			this.FbCommand3.Connection = this.FbConnection1;
			this.FbCommand3.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@p2", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char, 1, "anun_confirmacao"));
			this.FbCommand3.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@p1", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, global::System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "anun_cod", global::System.Data.DataRowVersion.Current, null));
			this.Load += new global::System.EventHandler(this.Page_Load);
			((global::System.ComponentModel.ISupportInitialize) (this.DataSet1)).EndInit();
		}
		
		private void  Button2_Click(object sender, EventArgs e)
		{
			this.Response.Redirect(@"Default.aspx");
		}
		
		private void  Page_Load(object sender, EventArgs e)
		{
			this.PageTitulo.InnerText = @"Classificados.example - Onde você anuncia e encontra tudo";
		}

		#region Web Form Designer generated code
		
		override protected void  OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		#endregion
	}
}
