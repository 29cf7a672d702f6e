/*
 * End-to-end tests of the home page, Default.aspx. They cover the first-visit detour through
 * Tela.aspx, which ads the main grid lists, and searches by text, section, state and city with
 * paging. They also cover the alerts for lists left unchosen and a round trip through
 * UnCliptografia.Crypt.
 */
using System.Collections.Generic;
using Xunit;

public class HomeTests
{
    /// <summary>The page from the main grid on, past the side control that lists CEARA's ads.</summary>
    static string Results(string html) => html.Substring(html.IndexOf("id=\"DataGrid1\""));

    [Fact]
    public void FirstVisitGoesToTelaAndTheWidthLeadsHome()
    {
        var b = new Browser();
        b.Get("Default.aspx");
        // A browser that has not sent its screen width goes to Tela.aspx, whose page calls back
        // with action=1 and res; answering with 1280 leads home.
        Assert.EndsWith("/Tela.aspx", b.Url.AbsolutePath);
        Assert.Contains("Tela.aspx?action=1&res=", b.Html);
        b.Get("Tela.aspx?action=1&res=1280");
        Assert.EndsWith("/Default.aspx", b.Url.AbsolutePath);
        Assert.Contains("<b>Visitante</b>, Bem-vindo(a)", b.Html);
        // The count of sessions online must be at least 1, for this session.
        Assert.Matches("Temos <b>[1-9][0-9]*</b> Visitante\\(s\\) On-line", b.Html);
    }

    [Fact]
    public void HomeListsCurrentAdsAndNotExpiredOnes()
    {
        int usuario = Db.NewUser(Db.Unique("home") + "@example.com");
        int atual = Db.NewAd(usuario, Db.Unique("Atual "), 3);
        // An ad dated two days ago has expired and must not be listed.
        int vencido = Db.NewAd(usuario, Db.Unique("Vencido "), -2);
        var html = Browser.WithWidth().Get("Default.aspx");
        Assert.Contains("Classificados.aspx?anun_cod=" + atual + "\"", Results(html));
        Assert.DoesNotContain("Classificados.aspx?anun_cod=" + vencido + "\"", Results(html));
    }

    [Fact]
    public void TextSearchFindsAnAdByAWordOfItsTitle()
    {
        int usuario = Db.NewUser(Db.Unique("busca") + "@example.com");
        string palavra = Db.Unique("Palavra");
        int achado = Db.NewAd(usuario, "Bicicleta " + palavra, 3);
        int outro = Db.NewAd(usuario, Db.Unique("Outro "), 3);
        var b = Browser.WithWidth();
        b.Get("Default.aspx");
        // The word is searched in lower case, which shows that the search ignores case.
        b.Post(new Dictionary<string, string> { ["TextPesquisa"] = palavra.ToLower() }, "ImageButton1");
        Assert.Contains("anun_cod=" + achado + "\"", Results(b.Html));
        Assert.DoesNotContain("anun_cod=" + outro + "\"", Results(b.Html));
    }

    [Fact]
    public void SearchesBySectionStateAndCity()
    {
        int fortaleza = Db.NewUser(Db.Unique("ce") + "@example.com", "CEARA", "FORTALEZA");
        int juazeiro = Db.NewUser(Db.Unique("ce") + "@example.com", "CEARA", "JUAZEIRO DO NORTE");
        int paulista = Db.NewUser(Db.Unique("sp") + "@example.com", "SAO PAULO", "SAO PAULO");
        int emFortaleza = Db.NewAd(fortaleza, Db.Unique("Fortaleza "), 3, "Empregos");
        int emJuazeiro = Db.NewAd(juazeiro, Db.Unique("Juazeiro "), 3, "Serviços");
        int emSaoPaulo = Db.NewAd(paulista, Db.Unique("Paulo "), 3, "Empregos");
        var b = Browser.WithWidth();

        b.Get("Default.aspx");
        // Searching by section alone matches the Empregos ads in every state.
        b.Post(new Dictionary<string, string> { ["DropDownList"] = "Empregos" }, "ImageButton1");
        Assert.Contains("anun_cod=" + emFortaleza + "\"", Results(b.Html));
        Assert.Contains("anun_cod=" + emSaoPaulo + "\"", Results(b.Html));
        Assert.DoesNotContain("anun_cod=" + emJuazeiro + "\"", Results(b.Html));

        // Choosing state 6 by postback fills the city list and narrows the results to Ceará,
        // dropping São Paulo's ad.
        b.PostBack("DropList_Estados", new Dictionary<string, string> { ["DropList_Estados"] = "6" });
        Assert.Contains("<option value=\"JUAZEIRO DO NORTE\">", b.Html);
        Assert.Contains("anun_cod=" + emJuazeiro + "\"", Results(b.Html));
        Assert.DoesNotContain("anun_cod=" + emSaoPaulo + "\"", Results(b.Html));

        // ImageButton4 with FORTALEZA narrows the results to that city.
        b.Post(new Dictionary<string, string> { ["DropList_Estados"] = "6", ["DropList_Cidades"] = "FORTALEZA" }, "ImageButton4");
        Assert.Contains("anun_cod=" + emFortaleza + "\"", Results(b.Html));
        Assert.DoesNotContain("anun_cod=" + emJuazeiro + "\"", Results(b.Html));
    }

    [Fact]
    public void ASearchsSecondPageHoldsOnlyItsOwnAds()
    {
        int usuario = Db.NewUser(Db.Unique("pagina") + "@example.com");
        string palavra = Db.Unique("Pagina");
        var achados = new List<int>();
        // 21 matches give exactly one ad on the second page, so a page holds 20. The ad created
        // first is the one that lands on page two.
        for (int i = 0; i < 21; i++) achados.Add(Db.NewAd(usuario, "Mesa " + palavra, 3));
        Db.NewAd(usuario, Db.Unique("Outro "), 3);
        var b = Browser.WithWidth();
        b.Get("Default.aspx");
        b.Post(new Dictionary<string, string> { ["TextPesquisa"] = palavra }, "ImageButton1");
        // Finds the pager link whose text is > and takes its DataGrid1$... postback target; the
        // quotes and > appear as &#39; and &gt; because the page HTML-encodes them.
        b.PostBack(System.Text.RegularExpressions.Regex.Match(Results(b.Html), "__doPostBack\\(&#39;(DataGrid1\\$[^&]+)&#39;,&#39;&#39;\\)\">&gt;<").Groups[1].Value);
        // Only the grid up to its first </table> counts, so the one match must be the single ad on
        // page two.
        string grade = Results(b.Html).Substring(0, Results(b.Html).IndexOf("</table>"));
        Assert.Contains("anun_cod=" + achados[0] + "\"", grade);
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(grade, "anun_cod="));
    }

    [Fact]
    public void ListsLeftOnSelecioneAskForAChoice()
    {
        var b = Browser.WithWidth();
        b.Get("Default.aspx");
        // With nothing chosen, the state button and the city button each answer with their own
        // alert.
        b.Post(new Dictionary<string, string>(), "ImageButton3");
        Assert.Contains("alert(\"Selecione o Estado\")", b.Html);
        b.Post(new Dictionary<string, string>(), "ImageButton4");
        Assert.Contains("alert(\"Selecione a Cidade\")", b.Html);
    }

    [Fact]
    public void CryptDecryptsWhatItEncrypts()
    {
        // C encrypts and D decrypts. The ciphertext must differ from the text and decrypt back to
        // it.
        string cifrado = UnCliptografia.Units.UnCliptografia.Crypt("C", "Senha secreta 123");
        Assert.NotEqual("Senha secreta 123", cifrado);
        Assert.Equal("Senha secreta 123", UnCliptografia.Units.UnCliptografia.Crypt("D", cifrado));
    }
}
