/*
 * A pop-up page that lets the user pick a state and then one of its cities, and writes both names
 * into two fields of the page that opened it. On the first request, the query string gives the
 * names of those two opener fields, which are kept in session, and the state list is bound from a
 * DataSet that holds both the state and city tables and is kept in the application cache. Choosing
 * a state filters the cached city table into the second list. The button then emits script that
 * copies both selected texts into the opener and closes the window. OnInit must run
 * InitializeComponent before any handler fires, because it creates the connection and adapters and
 * hooks up the events.
 */
namespace EstadosCidades {
    using System;
    using System.Data;
    using System.Text;

    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using FirebirdSql.Data.FirebirdClient;

    [Borland.Delphi.TUnitName("EstadosCidades")]
    public class TWebForm1 : System.Web.UI.Page {
        protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitulo;
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected System.Web.UI.WebControls.DropDownList DropDownList2;
        protected FirebirdSql.Data.FirebirdClient.FbConnection FbConnection1;
        protected FirebirdSql.Data.FirebirdClient.FbDataAdapter FbDataAdapter2;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand4;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand2;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand1;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand3;
        protected FirebirdSql.Data.FirebirdClient.FbDataAdapter FbDataAdapter3;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand8;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand6;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand5;
        protected FirebirdSql.Data.FirebirdClient.FbCommand FbCommand7;
        protected System.Web.UI.WebControls.Button Button1;

        /// <summary>
        /// Only the two select commands get SQL and the connection; both adapters are used only
        /// through Fill in GetEstados.
        /// </summary>
        private void InitializeComponent() {
            System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();

            FbConnection1 = new FirebirdSql.Data.FirebirdClient.FbConnection();
            FbDataAdapter2 = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
            FbCommand4 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            FbCommand2 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            FbCommand1 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            FbCommand3 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            FbDataAdapter3 = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
            FbCommand8 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            FbCommand6 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            FbCommand5 = new FirebirdSql.Data.FirebirdClient.FbCommand();
            FbCommand7 = new FirebirdSql.Data.FirebirdClient.FbCommand();

            DropDownList1.SelectedIndexChanged += new EventHandler(DropDownList1_SelectedIndexChanged);
            DropDownList2.SelectedIndexChanged += new EventHandler(DropDownList2_SelectedIndexChanged);
            Button1.Click += new EventHandler(Button1_Click);
            Load += new EventHandler(Page_Load);

            FbConnection1.ConnectionString = configurationAppSettings.GetValue("FbConnection1.ConnectionString", typeof(string)) as string;

            FbDataAdapter2.DeleteCommand = FbCommand4;
            FbDataAdapter2.InsertCommand = FbCommand2;
            FbDataAdapter2.SelectCommand = FbCommand1;
            FbDataAdapter2.UpdateCommand = FbCommand3;

            FbCommand1.CommandText = "select ucodigo, unome, usigla from cep_uf where ucodigo = ucodigo order by 2";
            FbCommand1.Connection = FbConnection1;

            FbDataAdapter3.DeleteCommand = FbCommand8;
            FbDataAdapter3.InsertCommand = FbCommand6;
            FbDataAdapter3.SelectCommand = FbCommand5;
            FbDataAdapter3.UpdateCommand = FbCommand7;

            FbCommand5.CommandText = "select distinct CNOME, CUF_CODIGO from CEP_CIDADE where CUF_CODIGO = CUF_CODIGO order by 1";
            FbCommand5.Connection = FbConnection1;
        }

        private void Button1_Click(object sender, System.EventArgs e) {
            // Nothing is emitted until a city is chosen. The session keys read below are set only
            // on the first request in Page_Load, so if they are absent, ToString throws here.
            if (DropDownList2.SelectedValue != null && DropDownList2.SelectedValue != "") {
                StringBuilder sb = new StringBuilder();

                sb.Append("<script language=\"JavaScript\">");
                sb.Append("window.opener.document.forms[0]");
                // Example: with Text1 = "txtUF" and the state "Bahia" selected, this appends
                // ["txtUF"].value="Bahia"; after window.opener.document.forms[0].
                sb.Append(@"[""" + Session["Text1"].ToString() + @"""].value=""" + DropDownList1.SelectedItem.Text + @""";");
                sb.Append("window.opener.document.forms[0]");
                sb.Append(@"[""" + Session["Text2"].ToString() + @"""].value=""" + DropDownList2.SelectedItem.Text + @""";");
                sb.Append("window.close(); </script>");
                // The block is registered under the key "client", so it is written once into the
                // rendered response and runs when the browser loads it.
                RegisterClientScriptBlock("client", sb.ToString());
            }
        }

        /// <summary>
        /// The state list's SelectedValue is ucodigo, because Page_Load set DataValueField. The
        /// city list sets only DataTextField, so its items' values equal their names.
        /// </summary>
        private void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e) {
            DropDownList2.DataSource = GetCidades(DropDownList1.SelectedValue);
            DropDownList2.DataTextField = "cnome";
            DropDownList2.DataBind();
        }

        private void DropDownList2_SelectedIndexChanged(object sender, System.EventArgs e) {
        }

        private void Page_Load(object sender, System.EventArgs e) {
            PageTitulo.InnerText = "Velleria.example - Onde você anuncia e encontra tudo";

            // Later postbacks rely on view state to keep the state list and its selection, and on
            // session for the opener field names.
            if (!IsPostBack) {
                Session["Text1"] = Request.QueryString["Text1"];
                Session["Text2"] = Request.QueryString["Text2"];
                DropDownList1.DataSource = GetEstados();
                DropDownList1.DataTextField = "unome";
                DropDownList1.DataValueField = "ucodigo";
                DropDownList1.DataBind();
            }
        }

        protected override void OnInit(System.EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// The cache is shared by all requests. The first caller fills both tables into one
        /// DataSet, and later calls return that same object until it is evicted. Fill opens and
        /// closes the closed connection by itself.
        /// </summary>
        public System.Data.DataSet GetEstados() {
            System.Data.DataSet result = (System.Data.DataSet)Cache["Estados"];

            if (result == null) {
                result = new System.Data.DataSet();
                FbDataAdapter2.Fill(result, "cep_uf");
                FbDataAdapter3.Fill(result, "cep_cidade");
                Cache["Estados"] = result;
            }

            return result;
        }

        /// <summary>
        /// Each call builds a new DataView over the shared cached city table. For example, ucodigo
        /// "5" gives the filter "cuf_codigo = 5". A null ucodigo throws on ToString.
        /// </summary>
        public System.Data.DataView GetCidades(object ucodigo) {
            System.Data.DataView result = new System.Data.DataView();

            result.Table = GetEstados().Tables["cep_cidade"];
            result.RowFilter = "cuf_codigo = " + ucodigo.ToString();
            return result;
        }
    }
}
