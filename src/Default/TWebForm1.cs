/*
 * Runs a classified-ads listing page. On the first request it fills the state and city lists,
 * binds the current ads to the main grid, and binds two grids of ads ranked by view count. Every
 * query goes through Firebird data adapters set up in InitializeComponent on one shared
 * connection. The filtered search uses one command with five positional LIKE parameters: section,
 * state, city, title text and description text. The search, state, city and paging handlers each
 * set all five before calling Fill and DataBind. Paging of the main grid replays the last search
 * from ViewState, states and cities come from one DataSet kept in the application Cache, and a
 * session value for screen width decides whether the side grid and extra label markup appear.
 */
namespace Default
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.Mail;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using FirebirdSql.Data.FirebirdClient;
	using ControleMessageBox;
	using System.Configuration;
    using System.Globalization;



	public class TWebForm1 : Page
	{
		/// <summary>
		/// Unfiltered list of ads dated today or later, highest anun_cod first.
		/// </summary>
		protected FirebirdSql.Data.FirebirdClient.FbDataAdapter FbDA_Padrao;
		protected FirebirdSql.Data.FirebirdClient.FbConnection FbConnection1;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand1;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand2;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand3;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand4;
		protected System.Data.DataSet DS_Padrao;
		protected System.Web.UI.WebControls.ListBox ListBox1;
		/// <summary>
		/// Its select command takes five parameters that the handlers set by index 0 to 4, so the
		/// order of the Parameters.Add calls in InitializeComponent must not change.
		/// </summary>
		protected FirebirdSql.Data.FirebirdClient.FbDataAdapter FbDA_Secao;
		protected System.Data.DataSet DS_Secao;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand5;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand6;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand7;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand8;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.TextBox TextPesquisa;
		protected System.Web.UI.WebControls.DropDownList DropDownList;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.DropDownList DropList_Estados;
		protected System.Web.UI.WebControls.DropDownList DropList_Cidades;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected FirebirdSql.Data.FirebirdClient.FbDataAdapter FbDA_Estados;
		protected FirebirdSql.Data.FirebirdClient.FbDataAdapter FbDA_Cidades;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand9;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand10;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand11;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand12;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand13;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand14;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand15;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand16;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand17;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand18;
		protected System.Web.UI.WebControls.ImageButton ImageButton3;
		protected System.Web.UI.WebControls.ImageButton ImageButton4;
		protected System.Web.UI.WebControls.LinkButton LinkButton2;
		protected ControleMessageBox.MessageBox MessageBox1;
		protected System.Web.UI.WebControls.ImageButton ImageButton5;
		protected System.Web.UI.WebControls.Image Image2;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand22;
		/// <summary>
		/// Current ads that have an image and a view count above '5', outside the excluded section,
		/// sorted by views.
		/// </summary>
		protected FirebirdSql.Data.FirebirdClient.FbDataAdapter FbDataAdapterV1;
		/// <summary>
		/// Current ads with views above '5' that either have no image or belong to the section that
		/// V1 excludes.
		/// </summary>
		protected FirebirdSql.Data.FirebirdClient.FbDataAdapter FbDataAdapterV2;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand23;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand24;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand25;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand26;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand27;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand28;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand29;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand30;
		protected System.Data.DataSet DataSetV1;
		protected System.Data.DataSet DataSetV2;
		protected System.Web.UI.WebControls.DataGrid DataGridV1;
		protected System.Web.UI.WebControls.DataGrid DataGridV2;
		protected System.Web.UI.WebControls.ImageButton ImageButton6;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.DataGrid DataGrid2;
		protected System.Data.DataSet DataSetLateral;
		/// <summary>
		/// Feeds the side grid; AnunciosLateral sets its command text again before each fill.
		/// </summary>
		protected FirebirdSql.Data.FirebirdClient.FbDataAdapter FbDataAdapterLateral;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand19;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand20;
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand21;
		#region Código gerado pelo Web Form Designer
		protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand31;
		protected System.Web.UI.WebControls.Label Label3;

		/// <summary>
		/// Método necessário para suporte do designer. Não modifique
		/// o conteúdo deste método com o editor de códigos.
		/// </summary>
		private void InitializeComponent()
		{
            System.Configuration.AppSettingsReader appSettingsReader1 = new System.Configuration.AppSettingsReader();
			this.FbDA_Padrao = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
			this.FbCommand4 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand2 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand1 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbConnection1 = new FirebirdSql.Data.FirebirdClient.FbConnection();
			this.FbCommand3 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.DS_Padrao = new System.Data.DataSet();
			this.FbDA_Secao = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
			this.FbCommand8 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand6 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand5 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand7 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.DS_Secao = new System.Data.DataSet();
			this.FbCommand12 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand16 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbDA_Estados = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
			this.FbCommand17 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand10 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand9 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand11 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbDA_Cidades = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
			this.FbCommand18 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand14 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand13 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand15 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand22 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbDataAdapterV1 = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
			this.FbCommand26 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand24 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand23 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand25 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbDataAdapterV2 = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
			this.FbCommand30 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand28 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand27 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand29 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.DataSetV1 = new System.Data.DataSet();
			this.DataSetV2 = new System.Data.DataSet();
			this.DataSetLateral = new System.Data.DataSet();
			this.FbDataAdapterLateral = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
			this.FbCommand31 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand20 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand19 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.FbCommand21 = new FirebirdSql.Data.FirebirdClient.FbCommand();
			((System.ComponentModel.ISupportInitialize)(this.DS_Padrao)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DS_Secao)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataSetV1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataSetV2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataSetLateral)).BeginInit();
			this.DataGrid2.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid2_PageIndexChanged);
			this.ImageButton5.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton5_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.ImageButton6.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton6_Click);
			this.DropList_Estados.SelectedIndexChanged += new System.EventHandler(this.DropList_Estados_SelectedIndexChanged);
			this.ImageButton3.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton3_Click);
			this.ImageButton4.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton4_Click);
			this.DropDownList.SelectedIndexChanged += new System.EventHandler(this.DropDownList_SelectedIndexChanged);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.LinkButton2.Click += new System.EventHandler(this.LinkButton2_Click);
			this.DataGridV1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGridV1_PageIndexChanged);
			this.DataGridV2.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGridV2_PageIndexChanged);
			this.LinkButton1.Click += new System.EventHandler(this.LinkButton1_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.DataGrid1.DataBinding += new System.EventHandler(this.DataGrid1_DataBinding);
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			// FbDA_Padrao
			this.FbDA_Padrao.DeleteCommand = this.FbCommand4;
			this.FbDA_Padrao.InsertCommand = this.FbCommand2;
			this.FbDA_Padrao.SelectCommand = this.FbCommand1;
			this.FbDA_Padrao.UpdateCommand = this.FbCommand3;
			// FbCommand1
			this.FbCommand1.CommandText = "select anun_cod, anun_imagem, anun_titulo, anun_secao from anuncios where anun_da" +
				"ta >= CURRENT_DATE order by 1 desc";
			this.FbCommand1.Connection = this.FbConnection1;
			// FbConnection1
			this.FbConnection1.ConnectionString = ((string)(appSettingsReader1.GetValue("FbConnection1.ConnectionString", typeof(string))));
			// DS_Padrao
			this.DS_Padrao.DataSetName = "NewDataSet";
			this.DS_Padrao.Locale = new System.Globalization.CultureInfo("pt-BR");
			// FbDA_Secao
			this.FbDA_Secao.DeleteCommand = this.FbCommand8;
			this.FbDA_Secao.InsertCommand = this.FbCommand6;
			this.FbDA_Secao.SelectCommand = this.FbCommand5;
			this.FbDA_Secao.UpdateCommand = this.FbCommand7;
			// FbCommand5
			this.FbCommand5.CommandText = @"select anun_cod, anun_imagem, anun_titulo, anun_secao, usu_estado, usu_cidade from anuncios, usuarios where anun_data >= CURRENT_DATE and anun_secao like @anun_secao and usu_estado like @usu_estado and usu_cidade like @usu_cidade and upper(anun_titulo) like @anun_titulo and anuncios.usu_cod = usuarios.usu_cod or anun_data >= CURRENT_DATE and anun_secao like @anun_secao and usu_estado like @usu_estado and usu_cidade like @usu_cidade and upper(anun_descricao) like @anun_descricao and anuncios.usu_cod = usuarios.usu_cod order by 1 desc";
			this.FbCommand5.Connection = this.FbConnection1;
			this.FbCommand5.Parameters.Add("@anun_secao", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
			this.FbCommand5.Parameters.Add("@usu_estado", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
			this.FbCommand5.Parameters.Add("@usu_cidade", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
			this.FbCommand5.Parameters.Add("@anun_titulo", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
			this.FbCommand5.Parameters.Add("@anun_descricao", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
			// DS_Secao
			this.DS_Secao.DataSetName = "NewDataSet";
			this.DS_Secao.Locale = new System.Globalization.CultureInfo("pt-BR");
			// FbDA_Estados
			this.FbDA_Estados.DeleteCommand = this.FbCommand17;
			this.FbDA_Estados.InsertCommand = this.FbCommand10;
			this.FbDA_Estados.SelectCommand = this.FbCommand9;
			this.FbDA_Estados.UpdateCommand = this.FbCommand11;
			// FbCommand9
			this.FbCommand9.CommandText = "select distinct ucodigo, unome  from cep_uf where ucodigo = ucodigo order by 2";
			this.FbCommand9.Connection = this.FbConnection1;
			// FbDA_Cidades
			this.FbDA_Cidades.DeleteCommand = this.FbCommand18;
			this.FbDA_Cidades.InsertCommand = this.FbCommand14;
			this.FbDA_Cidades.SelectCommand = this.FbCommand13;
			this.FbDA_Cidades.UpdateCommand = this.FbCommand15;
			// FbCommand13
			this.FbCommand13.CommandText = "select distinct cnome, cuf_codigo from cep_cidade where cuf_codigo = cuf_codigo " +
				"order by 1";
			this.FbCommand13.Connection = this.FbConnection1;
			// FbDataAdapterV1
			this.FbDataAdapterV1.DeleteCommand = this.FbCommand26;
			this.FbDataAdapterV1.InsertCommand = this.FbCommand24;
			this.FbDataAdapterV1.SelectCommand = this.FbCommand23;
			this.FbDataAdapterV1.UpdateCommand = this.FbCommand25;
			// FbCommand23
			this.FbCommand23.CommandText = "select anun_imagem, anun_titulo, anun_cod, anun_visualizacao from anuncios\r\n" +
				"where anun_data >= CURRENT_DATE and anun_visualizacao > '5'\r\n" +
				"and anun_imagem is not null and anun_secao <> 'SEXO - Profissionais' order by 4 desc";
			this.FbCommand23.Connection = this.FbConnection1;
			// FbDataAdapterV2
			this.FbDataAdapterV2.DeleteCommand = this.FbCommand30;
			this.FbDataAdapterV2.InsertCommand = this.FbCommand28;
			this.FbDataAdapterV2.SelectCommand = this.FbCommand27;
			this.FbDataAdapterV2.UpdateCommand = this.FbCommand29;
			// FbCommand27
			this.FbCommand27.CommandText = "select anun_titulo, anun_cod, anun_visualizacao from anuncios\r\n" +
				"where anun_data >= CURRENT_DATE and anun_visualizacao > '5'\r\n" +
				"and anun_imagem is null or anun_secao = 'SEXO - Profissionais' and anun_data >= CURRENT_DATE and anun_visualizacao > '5' order by 3 desc";
			this.FbCommand27.Connection = this.FbConnection1;
			// DataSetV1
			this.DataSetV1.DataSetName = "NewDataSet";
			this.DataSetV1.Locale = new System.Globalization.CultureInfo("pt-BR");
			// DataSetV2
			this.DataSetV2.DataSetName = "NewDataSet";
			this.DataSetV2.Locale = new System.Globalization.CultureInfo("pt-BR");
			// DataSetLateral
			this.DataSetLateral.DataSetName = "NewDataSet";
			this.DataSetLateral.Locale = new System.Globalization.CultureInfo("pt-BR");
			// FbDataAdapterLateral
			this.FbDataAdapterLateral.DeleteCommand = this.FbCommand31;
			this.FbDataAdapterLateral.InsertCommand = this.FbCommand20;
			this.FbDataAdapterLateral.SelectCommand = this.FbCommand19;
			this.FbDataAdapterLateral.UpdateCommand = this.FbCommand21;
			// FbCommand19
			this.FbCommand19.CommandText = "select anun_imagem, anun_titulo, anun_cod from anuncios\r\n" +
				"where anun_data >= CURRENT_DATE and anun_imagem is not null and anun_secao <> 'SEXO - Profissionais' order by 3";
			this.FbCommand19.Connection = this.FbConnection1;
			// TWebForm1
			this.Load += new System.EventHandler(this.Page_Load);
			((System.ComponentModel.ISupportInitialize)(this.DS_Padrao)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DS_Secao)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataSetV1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataSetV2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataSetLateral)).EndInit();

		}
		#endregion
		/// <summary>
		/// Only data rows are touched, not header, footer or pager rows. The first cell's bound
		/// value is replaced by a fixed image tag, so that column never shows its data.
		/// </summary>
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType ==  ListItemType.Item) 
			{
				e.Item.Cells[0].Text = "<img height=\"20\" alt=\"Clique no anúncio para visualizar\" src=\"imagens/velleria_anuncios.gif\">";
			}
			
		}

		private void DataGrid1_DataBinding(object sender, System.EventArgs e)
		{
			// A search's parameters are kept in the ViewState, so that paging shows the pages of
			// the same search.
			if (DataGrid1.DataSource == DS_Secao)
			{
				// The values are stored as an object array in parameter order, and
				// DataGrid1_PageIndexChanged reads them back by the same indexes. Binding
				// DS_Padrao leaves the entry as it was, so it stays null until the first filtered
				// search.
				ViewState["Pesquisa"] = new object[] { FbDA_Secao.SelectCommand.Parameters[0].Value, FbDA_Secao.SelectCommand.Parameters[1].Value, FbDA_Secao.SelectCommand.Parameters[2].Value, FbDA_Secao.SelectCommand.Parameters[3].Value, FbDA_Secao.SelectCommand.Parameters[4].Value };
			}
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The index is set before rebinding so the grid shows the requested page of the
			// reloaded rows.
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			if (ViewState["Pesquisa"] == null)
			{
				// With no stored search, the unfiltered list is reloaded instead.
				SelecionaClassificados();
			}
			else
			{
				// The count of 5 matches both the parameters of FbCommand5 and the array built in
				// DataGrid1_DataBinding.
				for (int i = 0; i < 5; i++)
				{
					FbDA_Secao.SelectCommand.Parameters[i].Value = ((object[])ViewState["Pesquisa"])[i];
				}
				// DS_Secao is created in InitializeComponent for every page instance, so Fill
				// starts from an empty set and does not add to rows from an earlier postback.
				FbDA_Secao.Fill(DS_Secao);
				DataGrid1.DataSource = DS_Secao;
				// DataBind raises DataBinding, which writes these same values back to ViewState
				// for the next page change.
				DataGrid1.DataBind();
			}
		
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Localizar();
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{

			// Response.Redirect ends the response, so only one branch takes effect and nothing
			// after it runs.
			if(Session["Usuario"] == null)
			{
				Response.Redirect("Login.aspx");
			}
			else 
			{
			
				Response.Redirect("Anuncio.aspx");
				
			}
		}

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("http://www.ralvovan.com/");
		}

		private void LinkButton1_Click(object sender, System.EventArgs e)
		{
		
			// Clearing the text and picking the first section makes Localizar match every section
			// and title, while the chosen state and city still apply.
			TextPesquisa.Text = "";
			DropDownList.SelectedIndex = 0;
			Localizar();
		}

		private void DropList_Estados_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // A placeholder choice shows a prompt and leaves the cities and the grid as they were.
            if (DropList_Estados.SelectedValue == "Selecione...")
            {
                MessageBox1.ShowMessage("Selecione o Estado");
            }
            else
            {
                // Rebinds the cities for the newly chosen state.
                DropList_Cidades.DataSource = this.GetCidades(DropList_Estados.SelectedValue);
                // No DataValueField is set, so each city item's value is its name, and the later
                // searches read the name from SelectedItem.Text.
                DropList_Cidades.DataTextField = "cnome";
                DropList_Cidades.DataBind();
                // The page goes back to 0 because an older index past the last page of the new
                // result would make the DataGrid bind fail.
                DataGrid1.CurrentPageIndex = 0;
                // '%' is the LIKE wildcard, so section, city and both text filters match anything.
                FbDA_Secao.SelectCommand.Parameters[0].Value = '%';
                if (DropList_Estados.SelectedValue != "Selecione...")
                {
                    // The state's displayed name (unome), not its code, is what gets matched
                    // against usu_estado.
                    FbDA_Secao.SelectCommand.Parameters[1].Value = DropList_Estados.SelectedItem.Text;
                }
                FbDA_Secao.SelectCommand.Parameters[2].Value = '%';
                FbDA_Secao.SelectCommand.Parameters[3].Value = '%';
                FbDA_Secao.SelectCommand.Parameters[4].Value = "%";
                FbDA_Secao.Fill(DS_Secao);
                DataGrid1.DataSource = DS_Secao;
                DataGrid1.DataBind();
            }
        }

		/// <summary>
		/// Changing the section runs no query; the choice only takes effect at the next Localizar.
		/// </summary>
		private void DropDownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
			
		}

		private void LinkButton2_Click(object sender, System.EventArgs e)
		{
			TextPesquisa.Text = "";
			DropDownList.SelectedIndex = 0;
			// CarregaCombos rebinds both lists and selects their placeholders. The Localizar that
			// follows then has every filter open and lists all current ads through the filtered
			// query.
			CarregaCombos();
			Localizar();
		}

		private void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			
			// Searches by state alone: section, city and both text parameters are set to '%'.
			if(DropList_Estados.SelectedValue == "Selecione...")
			{
				MessageBox1.ShowMessage("Selecione o Estado");
			}
			else 
			{
			
			DataGrid1.CurrentPageIndex = 0;
			FbDA_Secao.SelectCommand.Parameters[0].Value = '%';
			if(DropList_Estados.SelectedValue != "Selecione...")
			{
				FbDA_Secao.SelectCommand.Parameters[1].Value = DropList_Estados.SelectedItem.Text;
			}
			FbDA_Secao.SelectCommand.Parameters[2].Value = '%';
			FbDA_Secao.SelectCommand.Parameters[3].Value = '%';
			FbDA_Secao.SelectCommand.Parameters[4].Value = "%";
			FbDA_Secao.Fill(DS_Secao);
			DataGrid1.DataSource = DS_Secao;
			DataGrid1.DataBind();
			}
		}

		private void ImageButton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The city is checked first, so when both lists show the placeholder the city prompt
			// is the one shown.
			if(DropList_Cidades.SelectedValue == "Selecione...")
			{
				MessageBox1.ShowMessage("Selecione a Cidade");
			}
			else if(DropList_Estados.SelectedValue == "Selecione...")
			{
				 MessageBox1.ShowMessage("Selecione o Estado");
			}
            else
            {
                DataGrid1.CurrentPageIndex = 0;
                FbDA_Secao.SelectCommand.Parameters[0].Value = '%';
                if (DropList_Estados.SelectedValue != "Selecione...")
                {
                    FbDA_Secao.SelectCommand.Parameters[1].Value = DropList_Estados.SelectedItem.Text;
                }
                if (DropList_Cidades.SelectedValue != "Selecione...")
                {
                    // As with the state, the city's name is passed, so the search matches that
                    // city within the chosen state.
                    FbDA_Secao.SelectCommand.Parameters[2].Value = DropList_Cidades.SelectedItem.Text;
                }
                FbDA_Secao.SelectCommand.Parameters[3].Value = '%';
                FbDA_Secao.SelectCommand.Parameters[4].Value = "%";
                FbDA_Secao.Fill(DS_Secao);
                DataGrid1.DataSource = DS_Secao;
                DataGrid1.DataBind();
            }
        }

		private void ImageButton5_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("/rss/anuncios.xml");
		}

		private void DataGridV1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The grid keeps no rows between requests here, so the query runs again and the grid
			// is bound at the new page.
			DataGridV1.CurrentPageIndex = e.NewPageIndex;
			MaisVisualizados1();
		}

		private void DataGridV2_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGridV2.CurrentPageIndex = e.NewPageIndex;
			MaisVisualizados2();
		}

		private void ImageButton6_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("IndicaAmigo.aspx");
		}

		private void DataGrid2_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Same reload pattern as the view-count grids, for the side list.
			DataGrid2.CurrentPageIndex = e.NewPageIndex;
			AnunciosLateral();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			
			// The first-load binding runs only on the initial request; on postbacks each handler
			// rebinds only what it changes.
			if(!(IsPostBack))
			{
				CarregaCombos();
				SelecionaClassificados();
				Label1.Text = "Hoje é " + System.DateTime.Now.ToLongDateString();
				MaisVisualizados1();
				MaisVisualizados2();
			}
			
			
			
			//RESOLUÇÃO AUMENTADA
			if(Session["Resolucao"] == null)
			{
				// The session check runs on every request, postbacks included, and redirecting
				// ends the response.
				Response.Redirect("Tela.aspx");
			}
			else if(System.Convert.ToInt32(Session["Resolucao"]) >= 1024)
			{
				Label2.Text = "<iframe src=\"http://pmssrv.mercadolivre.com.br/jm/PmsSrv?tool=YOUR_TOOL_ID&creativity=108201&new=N&ovr=Y\" width=\"180\" height=\"150\" scrolling=\"no\" frameborder=\"0\" marginheight=\"0\" marginwidth=\"0\"></iframe>";
				DataGrid2.Visible = true;
				if(!(IsPostBack))
				{
					// The side grid is filled only on the first request; after that only
					// DataGrid2_PageIndexChanged rebinds it.
					AnunciosLateral();
				}

				//SUBMARINO - CONECTA
				Label3.Text = "<script language=\"JavaScript1.1\" type=\"text/javascript\" src=http://afiliados.submarino.com.br/afiliados/get_banner.asp?tipo=vertical&franq=YOUR_AFFILIATE_ID></script> ";
			}
			else
			{
				// On narrower screens the grid is hidden and both labels are cleared, so none of
				// the extra markup is written.
				DataGrid2.Visible = false;
				Label2.Text = null;
				Label3.Text = null; 
			
			}
		}

		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: Essa chamada é requerida pelo Web Form Designer ASP.NET.
			InitializeComponent();
			// InitializeComponent runs before base.OnInit so the handlers it wires, Page_Load
			// among them, are attached before the page raises Load and the postback events.
			base.OnInit(e);
		}
		
		
		internal void SelecionaClassificados()
		{
			// Binding DS_Padrao leaves the ViewState search entry unset, so paging falls back to
			// this method.
			FbDA_Padrao.Fill(DS_Padrao);
			DataGrid1.DataSource = DS_Padrao;
			DataGrid1.DataBind();
		}

		internal void Localizar()
		{

			
                DataGrid1.CurrentPageIndex = 0;
                // Index 0 of the section list counts as "any section", so its text is replaced by
                // '%'.
                FbDA_Secao.SelectCommand.Parameters[0].Value = DropDownList.SelectedItem.Text;
                if (DropDownList.SelectedIndex == 0)
                {
                    FbDA_Secao.SelectCommand.Parameters[0].Value = '%';
                }
                // Each filter first takes the selected text and then, if the placeholder is
                // selected, is overwritten with '%'. The order of the two steps matters.
                FbDA_Secao.SelectCommand.Parameters[1].Value = DropList_Estados.SelectedItem.Text;
                if (DropList_Estados.SelectedValue == "Selecione...")
                {
                    FbDA_Secao.SelectCommand.Parameters[1].Value = '%';
                }
                FbDA_Secao.SelectCommand.Parameters[2].Value = DropList_Cidades.SelectedItem.Text;
                if (DropList_Cidades.SelectedValue == "Selecione...")
                {
                    FbDA_Secao.SelectCommand.Parameters[2].Value = '%';
                }
                // Parameters 3 and 4 are matched against upper(anun_titulo) and
                // upper(anun_descricao), so the text is upper-cased here and "Casa" finds "casa"
                // in a title or a description.
                FbDA_Secao.SelectCommand.Parameters[3].Value = '%' + TextPesquisa.Text.ToUpper() + '%';
                // An empty box gives "%%", which matches any title or description that is not
                // null.
                FbDA_Secao.SelectCommand.Parameters[4].Value = '%' + TextPesquisa.Text.ToUpper() + '%';
                FbDA_Secao.Fill(DS_Secao);
                DataGrid1.DataSource = DS_Secao;
                DataGrid1.DataBind();
            
		}
		
		internal void CarregaCombos()
		{
            // States show their name and carry the code as value; GetCidades filters cities by
            // that code.
            DropList_Estados.DataSource = GetEstados();
            DropList_Estados.DataTextField = "unome";
            DropList_Estados.DataValueField = "ucodigo";
            DropList_Estados.DataBind();
            // The placeholder is added after DataBind, so it is not cleared by the binding and
            // ends up as the last item.
            DropList_Estados.Items.Add("Selecione...");
            // No state has been chosen yet, so SelectedValue is the first state's code, which is
            // first by name because of the query's order by, and the city list starts with that
            // state's cities.
            DropList_Cidades.DataSource = this.GetCidades(DropList_Estados.SelectedValue);
            DropList_Cidades.DataTextField = "cnome";
            DropList_Cidades.DataBind();
            DropList_Cidades.Items.Add("Selecione...");
            // Selecting both placeholders makes a later Localizar match every state and city.
            DropList_Estados.SelectedValue = "Selecione...";
            DropList_Cidades.SelectedValue = "Selecione...";  
        }



		internal void MaisVisualizados1()
		{
			// The grid is bound to the whole DataSet, so it shows the single table Fill creates.
			FbDataAdapterV1.Fill(DataSetV1);
			DataGridV1.DataSource = DataSetV1;
			DataGridV1.DataBind();
		}

		internal void MaisVisualizados2()
		{
			FbDataAdapterV2.Fill(DataSetV2);
			DataGridV2.DataSource = DataSetV2;
			DataGridV2.DataBind();
		}

		internal void AnunciosLateral()
		{
			// The query is set on every call, so the side grid always uses this text whatever
			// InitializeComponent assigned.
			FbDataAdapterLateral.SelectCommand.CommandText = "select anun_imagem, anun_titulo, anun_cod from anuncios where anun_data >= CURRENT_DATE and anun_imagem is not null and anun_secao <> 'SEXO - Profissionais' order by 3";
			FbDataAdapterLateral.Fill(DataSetLateral);
			DataGrid2.DataSource = DataSetLateral;
			DataGrid2.DataBind();
		}
        public DataSet GetEstados()
        {
            // The cached DataSet is shared by every request in the application, so any change made
            // to it would be seen by all of them.
            DataSet result = (DataSet)Cache["Estados"];
            if (result == null)
            {

                result = new DataSet();
                // cep_uf is filled first. CarregaCombos binds the whole DataSet without a
                // DataMember, so the state list takes the first table.
                FbDA_Estados.Fill(result,"cep_uf");
                FbDA_Cidades.Fill(result,"cep_cidade");
                Cache["Estados"] = result;
            }
            // The cache is read once, so an entry evicted right after the check or the insert
            // cannot turn the result into null.
            return result;
        }
        public DataView GetCidades(object ucodigo)
        {
            // Each call builds its own view over the cached table, so one caller's RowFilter does
            // not change another's rows.
            DataView result = new DataView();
            // Goes through GetEstados, which fills the cache again if the "Estados" entry has been
            // evicted since the page was loaded.
            result.Table = GetEstados().Tables["cep_cidade"];
            // The value is placed in the filter unquoted, so a ucodigo of 7 gives "cuf_codigo =
            // 7".
            result.RowFilter = "cuf_codigo = " + ucodigo.ToString();
            return result;
        }
	}
}
