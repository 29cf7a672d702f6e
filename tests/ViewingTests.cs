/*
 * Seeds users and ads straight into the database, then visits them with Browser and checks the
 * rendered HTML, the final URL and the anun_visualizacao counter. Unique emails and titles keep
 * each test's rows apart in the shared database. The collection attribute groups this class with
 * others of the same name so xUnit does not run them at the same time.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>Viewing an ad, the restricted section and those pages' buttons (issue 4, jobs 4 and 5).</summary>
[Collection("Classificados.aspx upkeep")]
public class ViewingTests
{
    /// <summary>
    /// Reads the counter from the database, not the page, so it shows exactly how many visits were
    /// recorded.
    /// </summary>
    static int Views(int anuncio) => System.Convert.ToInt32(Db.Scalar("select anun_visualizacao from anuncios where anun_cod = @a0", anuncio));

    [Fact]
    public void ViewShowsTheAdAndCountsEachVisit()
    {
        string email = Db.Unique("ver") + "@example.com";
        string titulo = Db.Unique("Casa ");
        int anuncio = Db.NewAd(Db.NewUser(email, "CEARA", "FORTALEZA"), titulo, 3, "Imóveis", "Sala e dois quartos", "anuncios/imagens/casa.gif");
        var b = new Browser();
        b.Get("Classificados.aspx?anun_cod=" + anuncio);
        // ó is expected as a numeric entity, and email followed by </a> checks that the address is
        // the link text.
        foreach (var texto in new[] { titulo, "Im&#243;veis", "Fulano " + email, "FORTALEZA", "CEARA", "85 3333-4444", email + "</a>", "3 Dia(s)", "Sala e dois quartos", "src=\"anuncios/imagens/casa.gif\"" })
            Assert.Contains(texto, b.Html);
        // The new ad starts at 0 views, so one visit gives 1 and a second gives 2.
        Assert.Equal(1, Views(anuncio));
        b.Get("Classificados.aspx?anun_cod=" + anuncio);
        Assert.Equal(2, Views(anuncio));
    }

    [Fact]
    public void AnAdWithoutImageShowsThePlaceholder()
    {
        int anuncio = Db.NewAd(Db.NewUser(Db.Unique("semimg") + "@example.com"), Db.Unique("Sem imagem "), 2);
        var html = new Browser().Get("Classificados.aspx?anun_cod=" + anuncio);
        Assert.Contains("src=\"imagens/velleria_100_imagem.gif\"", html);
    }

    [Fact]
    public void ACodeWithNoAdLeadsToSemAnuncio()
    {
        var b = new Browser();
        b.Get("Classificados.aspx?anun_cod=999999");
        Assert.EndsWith("/SemAnuncio.aspx", b.Url.AbsolutePath);
    }

    [Fact]
    public void ARestrictedAdGoesThroughAnuncioRestritoToClassificadosSexo()
    {
        string titulo = Db.Unique("Restrito ");
        int anuncio = Db.NewAd(Db.NewUser(Db.Unique("sexo") + "@example.com"), titulo, 3, "SEXO - Profissionais");
        var b = new Browser();
        b.Get("Classificados.aspx?anun_cod=" + anuncio);
        // The restricted section is sent here before the ad is shown, so the count is read only
        // after that redirect.
        Assert.Equal("/AnuncioRestrito.aspx?anun_cod=" + anuncio, b.Url.PathAndQuery);
        int antes = Views(anuncio);
        b.Post(new Dictionary<string, string>(), "Button5");
        Assert.Equal("/ClassificadosSexo.aspx?anun_cod=" + anuncio, b.Url.PathAndQuery);
        Assert.Contains(titulo, b.Html);
        // Continuing through Button5 must add exactly one view.
        Assert.Equal(antes + 1, Views(anuncio));
    }

    [Fact]
    public void TheRestrictedAdShowsItsTextsAsText()
    {
        string email = Db.Unique("marca") + "@example.com";
        // Markup and an ampersand in the title and description must come out encoded, not as tags.
        int anuncio = Db.NewAd(Db.NewUser(email), "Massagem <b>relaxante</b> & spa", 3, "SEXO - Profissionais", "Atendo <i>todo</i> dia");
        var html = new Browser().Get("ClassificadosSexo.aspx?anun_cod=" + anuncio);
        Assert.Contains("Massagem &lt;b&gt;relaxante&lt;/b&gt; &amp; spa", html);
        Assert.Contains("Atendo &lt;i&gt;todo&lt;/i&gt; dia", html);
    }

    [Fact]
    public void VisitsToDifferentAdsAtTheSameTimeCountEachAdsOwn()
    {
        int usuario = Db.NewUser(Db.Unique("juntos") + "@example.com");
        var anuncios = new[] { Db.NewAd(usuario, Db.Unique("Juntos "), 3), Db.NewAd(usuario, Db.Unique("Juntos "), 3),
            Db.NewAd(usuario, Db.Unique("Juntos "), 3, "SEXO - Profissionais"), Db.NewAd(usuario, Db.Unique("Juntos "), 3, "SEXO - Profissionais") };
        // Four visitors run at once, each with its own session and 15 visits: the first two on the
        // public page, the last two on the restricted page. Each ad must end at exactly 15, so no
        // visit is lost or counted on another ad.
        System.Threading.Tasks.Parallel.For(0, anuncios.Length, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = anuncios.Length }, i =>
        {
            var b = new Browser();
            for (int n = 0; n < 15; n++)
                b.Get((i < 2 ? "Classificados.aspx?anun_cod=" : "ClassificadosSexo.aspx?anun_cod=") + anuncios[i]);
        });
        foreach (int anuncio in anuncios)
            Assert.Equal(15, Views(anuncio));
    }

    /// <summary>Each page with its buttons, opened as a visitor reaches it.</summary>
    static Dictionary<string, string> Pages()
    {
        // New rows are made on each call, so every test using Pages works on its own ads.
        int usuario = Db.NewUser(Db.Unique("botoes") + "@example.com");
        int anuncio = Db.NewAd(usuario, Db.Unique("Botoes "), 3);
        int restrito = Db.NewAd(usuario, Db.Unique("Botoes "), 3, "SEXO - Profissionais");
        return new Dictionary<string, string>
        {
            ["SemAnuncio.aspx"] = "Button2",
            ["AnuncioRestrito.aspx?anun_cod=" + restrito] = "Button2 Button3 Button4",
            ["Classificados.aspx?anun_cod=" + anuncio] = "Button2 Button3",
            ["ClassificadosSexo.aspx?anun_cod=" + restrito] = "Button2 Button3",
        };
    }

    [Fact]
    public void PostAnAdLeadsToLoginWhenNotLoggedIn()
    {
        foreach (var page in Pages().Keys)
        {
            var b = new Browser();
            b.Get(page);
            b.Post(new Dictionary<string, string>(), "Button1");
            Assert.EndsWith("/Login.aspx", b.Url.AbsolutePath);
        }
    }

    [Fact]
    public void BackButtonsLeadHome()
    {
        foreach (var page in Pages())
            foreach (var button in page.Value.Split(' '))
            {
                // A fresh browser for each button keeps one click's session from affecting the
                // next.
                var b = Browser.WithWidth();
                b.Get(page.Key);
                b.Post(new Dictionary<string, string>(), button);
                Assert.EndsWith("/Default.aspx", b.Url.AbsolutePath);
            }
    }
}
