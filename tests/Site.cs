/*
 * Drives the running site and its database for tests. Each Browser keeps its own cookies, so one
 * instance is one visitor session, and every request stores the final URL and HTML after
 * redirects. Post then reads that stored HTML for hidden fields, button values and the form
 * action, so a page must be fetched before it is posted. Db opens a new Firebird connection for
 * each statement and binds its arguments by position. Mail polls a directory for saved messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using FirebirdSql.Data.FirebirdClient;

/// <summary>A browser on the started site: cookies, redirects and Web Forms postbacks.</summary>
public class Browser
{
    /// <summary>
    /// SITE_URL overrides the default; relative paths such as "Tela.aspx" resolve against it, so it
    /// needs a trailing slash or its last segment is replaced.
    /// </summary>
    public static readonly string Root = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8081/";
    /// <summary>
    /// Each instance has its own cookie container, so two Browsers never share a session; redirects
    /// are followed by the handler, which is why Send reads back the final request URI.
    /// </summary>
    readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Root) };
    public string Html = "";
    public Uri Url;

    /// <summary>A browser whose session has sent its screen width, as Tela.aspx does.</summary>
    public static Browser WithWidth()
    {
        var b = new Browser();
        b.Get("Tela.aspx?action=1&res=1280");
        return b;
    }

    public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path));

    /// <summary>Posts the current page's form back: its hidden fields, the given fields and the clicked button.</summary>
    public string Post(Dictionary<string, string> fields, string button = null, Dictionary<string, (string name, byte[] data)> files = null)
    {
        var values = new Dictionary<string, string>();
        // Only hidden inputs whose attributes come in the order type, name, id, value are picked
        // up, which is the order Web Forms renders __VIEWSTATE and its siblings in; values are
        // HTML-decoded so they post back as the server wrote them.
        foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            values[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        // Caller fields are applied last, so they overwrite scraped hidden values such as
        // __EVENTTARGET.
        foreach (var f in fields) values[f.Key] = f.Value;
        // An image button posts click coordinates as name.x and name.y instead of a value; for any
        // other button its value attribute is sent, or an empty string when no match is found.
        if (button != null && Regex.IsMatch(Html, "type=\"image\" name=\"" + Regex.Escape(button) + "\""))
        { values[button + ".x"] = "1"; values[button + ".y"] = "1"; }
        else if (button != null) values[button] = Regex.Match(Html, "name=\"" + Regex.Escape(button) + "\" value=\"([^\"]*)\"").Groups[1].Value;
        // The action is decoded (for example &amp; in a query) and resolved against the current
        // Url at the send below, so a relative action stays on the current page's folder.
        var action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]* action=\"([^\"]*)\"").Groups[1].Value);
        HttpContent content;
        if (files == null) content = new FormUrlEncodedContent(values);
        else
        {
            var multi = new MultipartFormDataContent();
            foreach (var v in values) multi.Add(new StringContent(v.Value), v.Key);
            // Name and file name are wrapped in quotes by hand so the header carries them quoted.
            foreach (var f in files) multi.Add(new ByteArrayContent(f.Value.data) { Headers = { ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data") { Name = "\"" + f.Key + "\"", FileName = "\"" + f.Value.name + "\"" } } });
            content = multi;
        }
        return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(Url, action)) { Content = content });
    }

    /// <summary>Fires a LinkButton or an AutoPostBack list through __EVENTTARGET.</summary>
    public string PostBack(string target, Dictionary<string, string> fields = null)
    {
        // Copies the caller's fields so their dictionary is left unchanged; no button is passed,
        // so the server sees only the event target.
        var all = new Dictionary<string, string>(fields ?? new Dictionary<string, string>()) { ["__EVENTTARGET"] = target };
        return Post(all);
    }

    string Send(HttpRequestMessage request)
    {
        var response = client.Send(request);
        // After redirects this is the last URL reached, e.g. Login.aspx, which tests compare
        // against.
        Url = response.RequestMessage.RequestUri;
        Html = response.Content.ReadAsStringAsync().Result;
        return Html;
    }
}

/// <summary>The site's database, for setting up and checking rows.</summary>
public static class Db
{
    public static readonly string ConnectionString = "User=velleria;Password=velleria;DataSource=127.0.0.1;Charset=UTF8;Database=" +
        (Environment.GetEnvironmentVariable("SITE_DB") ?? "/var/lib/firebird/3.0/data/velleria-test.fdb");

    public static object Scalar(string sql, params object[] args)
    {
        using var connection = new FbConnection(ConnectionString);
        connection.Open();
        using var command = new FbCommand(sql, connection);
        for (int i = 0; i < args.Length; i++) command.Parameters.Add(new FbParameter("@a" + i, args[i]));
        var result = command.ExecuteScalar();
        return result;
    }

    /// <summary>
    /// The phone is fixed and the password is stored through Md5, so a login with senha matches.
    /// </summary>
    public static int NewUser(string email, string estado = "CEARA", string cidade = "FORTALEZA", string senha = "senha1") =>
        Convert.ToInt32(Scalar("insert into usuarios (usu_nome, usu_cidade, usu_estado, usu_telefone, usu_email, usu_senha, usu_publicidade) values (@a0, @a1, @a2, '85 3333-4444', @a3, @a4, 'True') returning usu_cod",
            "Fulano " + email, cidade, estado, email, Md5(senha)));

    /// <summary>
    /// dias sets anun_data from today, e.g. 3 gives three days ahead; views start at 0, and a null
    /// imagem stores no image.
    /// </summary>
    public static int NewAd(int usuario, string titulo, int dias, string secao = "Imóveis", string descricao = "descrição", string imagem = null, string confirmacao = "1") =>
        Convert.ToInt32(Scalar("insert into anuncios (anun_secao, anun_titulo, anun_descricao, anun_imagem, usu_cod, anun_data, anun_confirmacao, anun_visualizacao) values (@a0, @a1, @a2, @a3, @a4, @a5, @a6, 0) returning anun_cod",
            secao, titulo, descricao, imagem, usuario, DateTime.Today.AddDays(dias), confirmacao));

    /// <summary>The stored form of a password, as UnCliptografia.Criptografia makes it (MD5 in upper-case hex).</summary>
    public static string Md5(string senha) => Convert.ToHexString(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(senha)));

    /// <summary>
    /// Eight hex characters from a new GUID keep rows from different tests and runs apart.
    /// </summary>
    public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
}

/// <summary>The messages that the SMTP stand-in saved.</summary>
public static class Mail
{
    public static readonly string Dir = Environment.GetEnvironmentVariable("MAIL_DIR") ?? "/tmp/velleria-mail";

    /// <summary>The saved messages that name the address, waiting a little for them to arrive.</summary>
    public static List<string> To(string address)
    {
        // Scans up to 21 times, 250 ms apart (about five seconds), rereading every file each time;
        // after the last scan an empty list is returned.
        for (int i = 0; ; i++)
        {
            var found = Directory.Exists(Dir) ? Directory.GetFiles(Dir).Select(File.ReadAllText).Where(m => m.Contains(address, StringComparison.OrdinalIgnoreCase)).ToList() : new List<string>();
            if (found.Count > 0 || i == 20) return found;
            System.Threading.Thread.Sleep(250);
        }
    }
}
