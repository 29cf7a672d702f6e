/*
 * End-to-end tests of the smaller features. They cover the refer-a-friend control and the
 * state-and-city picker, which writes into its opener's fields. They also cover the home page's
 * per-state ad list, the info pages' buttons, and the picker keeping working when the site
 * restarts between page load and postback.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

public class ExtrasTests
{
    /// <summary>
    /// The prefix of the refer-a-friend fields, because ASP.NET joins a control's id to its
    /// children's ids with $.
    /// </summary>
    const string Indica = "WebControl_IndicaAmigo1$";

    [Fact]
    public void ReferAFriendSendsOneMailWithEachFriendInBccAndReplyToTheSender()
    {
        string remetente = Db.Unique("remetente") + "@example.com";
        string[] amigos = { Db.Unique("amigo") + "@example.com", Db.Unique("amigo") + "@example.com", Db.Unique("amigo") + "@example.com" };
        var b = Browser.WithWidth();
        b.Get("Default.aspx");
        // ImageButton6 on the home page leads to IndicaAmigo.aspx.
        b.Post(new Dictionary<string, string>(), "ImageButton6");
        Assert.EndsWith("/IndicaAmigo.aspx", b.Url.AbsolutePath);

        b.Post(new Dictionary<string, string>
        {
            [Indica + "TextNome"] = "Maria Teste", [Indica + "TextEmail"] = remetente,
            [Indica + "TextEmail1"] = amigos[0], [Indica + "TextEmail2"] = amigos[1], [Indica + "TextEmail3"] = amigos[2],
        }, Indica + "ButtonEnviar");
        Assert.Contains("alert(\"Indicação enviada com sucesso!\")", b.Html);

        // All the friends share one mail. The first friend receives exactly one, with all three
        // addresses in Bcc and the sender in Reply-To.
        var mails = Mail.To(amigos[0]);
        Assert.Single(mails);
        // The match takes the Bcc line together with its folded continuation lines, which start
        // with a space or tab, since three addresses may span several lines.
        string bcc = Regex.Match(mails[0], @"^Bcc:.*(\n[ \t].*)*", RegexOptions.Multiline).Value;
        foreach (var amigo in amigos) Assert.Contains(amigo, bcc);
        Assert.Contains("Reply-To: " + remetente, mails[0]);
        // The sender's name appears in capitals.
        Assert.Contains("MARIA TESTE", mails[0]);

        b.Post(new Dictionary<string, string>(), Indica + "ButtonSair");
        Assert.EndsWith("/Default.aspx", b.Url.AbsolutePath);
    }

    [Fact]
    public void ReferAFriendRefusesALaterBoxWhileTheFirstIsEmpty()
    {
        string amigo = Db.Unique("fora") + "@example.com";
        var b = new Browser();
        b.Get("IndicaAmigo.aspx");
        // Only box 3 is filled while box 1 is empty, so the sequence rule refuses the request and
        // the friend in box 3 gets no mail.
        b.Post(new Dictionary<string, string>
        {
            [Indica + "TextNome"] = "Jose Teste", [Indica + "TextEmail"] = Db.Unique("jose") + "@example.com", [Indica + "TextEmail3"] = amigo,
        }, Indica + "ButtonEnviar");
        Assert.Contains("alert(\"Faça suas indicações em seqüência, apartir do nº 1!\")", b.Html);
        Assert.Empty(Mail.To(amigo));
    }

    [Fact]
    public void PickerButtonWritesTheChosenStateAndCityIntoTheOpenersFields()
    {
        var b = new Browser();
        // Text1 and Text2 name the opener's fields that the chosen values are written into.
        b.Get("estado_cidade.aspx?Text1=TextEstado&Text2=TextCidade");
        Assert.Contains("<option value=\"6\">CEARA</option>", b.Html);
        b.PostBack("DropDownList1", new Dictionary<string, string> { ["DropDownList1"] = "6" });
        Assert.Contains("<option value=\"JUAZEIRO DO NORTE\">", b.Html);
        // Button1 answers with script that writes the state's name, not its value 6, and the city
        // into the opener fields named by the query string.
        b.Post(new Dictionary<string, string> { ["DropDownList1"] = "6", ["DropDownList2"] = "JUAZEIRO DO NORTE" }, "Button1");
        Assert.Contains("window.opener.document.forms[0][\"TextEstado\"].value=\"CEARA\";", b.Html);
        Assert.Contains("window.opener.document.forms[0][\"TextCidade\"].value=\"JUAZEIRO DO NORTE\";", b.Html);
    }

    /// <summary>
    /// Everything from the side grid's id up to its first &lt;/table&gt;; Singleline lets .*? cross
    /// lines and stop at the first table end, which keeps the main grid out.
    /// </summary>
    static string AdsOfState(string html) =>
        Regex.Match(html, "id=\"WebControl_AnunLatEsq1_DataGridVisualiza\".*?</table>", RegexOptions.Singleline).Value;

    [Fact]
    public void HomeListsTheAdsOfTheStateOnItsQueryStringAndOfCearaWithoutIt()
    {
        int piaui = Db.NewAd(Db.NewUser(Db.Unique("pi") + "@example.com", "PIAUI", "TERESINA"), Db.Unique("Piaui "), 3);
        int acre = Db.NewAd(Db.NewUser(Db.Unique("ac") + "@example.com", "ACRE", "RIO BRANCO"), Db.Unique("Acre "), 3);
        int ceara = Db.NewAd(Db.NewUser(Db.Unique("ce") + "@example.com"), Db.Unique("Ceara "), 3);
        var b = Browser.WithWidth();

        b.Get("Default.aspx?Estado=PIAUI");
        // Each state links back to Default.aspx?Estado= and shows its ad count, which here must be
        // at least 1.
        Assert.Matches("<a href=\"Default.aspx\\?Estado=PIAUI\">PIAUI</a></td><td>[1-9]", b.Html);
        Assert.Contains("Anúncios em PIAUI", b.Html);
        Assert.Contains("anun_cod=" + piaui + "\"", AdsOfState(b.Html));
        Assert.DoesNotContain("anun_cod=" + acre + "\"", AdsOfState(b.Html));

        b.Get("Default.aspx?Estado=ACRE");
        Assert.Contains("anun_cod=" + acre + "\"", AdsOfState(b.Html));
        Assert.DoesNotContain("anun_cod=" + piaui + "\"", AdsOfState(b.Html));

        b.Get("Default.aspx");
        // Without Estado the list falls back to Ceará, shown as CEARÁ with the accent.
        Assert.Contains("Anúncios em CEARÁ", b.Html);
        Assert.Contains("anun_cod=" + ceara + "\"", AdsOfState(b.Html));
        Assert.DoesNotContain("anun_cod=" + acre + "\"", AdsOfState(b.Html));
    }

    [Fact]
    public void InfoPagesAndHomeLinksGoWhereTheirHandlersSay()
    {
        var b = Browser.WithWidth();
        b.Get("Default.aspx");
        // The home links fire postbacks on WebControl_Links1. Button2 on each info page returns
        // home, and Button1 on TermoPoliticaUso leads to Login.aspx.
        b.PostBack("WebControl_Links1$LinkButton1");
        Assert.EndsWith("/ComoFunciona.aspx", b.Url.AbsolutePath);
        Assert.Contains("<title id=\"PageTitulo\">Classificados.example - Onde voc", b.Html);
        b.Post(new Dictionary<string, string>(), "Button2");
        Assert.EndsWith("/Default.aspx", b.Url.AbsolutePath);

        b.PostBack("WebControl_Links1$LinkButton4");
        Assert.EndsWith("/TermoPoliticaUso.aspx", b.Url.AbsolutePath);
        Assert.Contains("<title id=\"PageTitulo\">Velleria.example - Onde voc", b.Html);
        b.Post(new Dictionary<string, string>(), "Button2");
        Assert.EndsWith("/Default.aspx", b.Url.AbsolutePath);
        b.Get("TermoPoliticaUso.aspx");
        b.Post(new Dictionary<string, string>(), "Button1");
        Assert.EndsWith("/Login.aspx", b.Url.AbsolutePath);

        b.Get("Marketing.aspx");
        Assert.Contains("<title id=\"PageTitulo\">Classificados.example - Onde voc", b.Html);
        b.Post(new Dictionary<string, string>(), "Button2");
        Assert.EndsWith("/Default.aspx", b.Url.AbsolutePath);
    }

    [Fact]
    public void PickerListsTheCitiesOfAStateChosenAfterTheSiteRestarted()
    {
        var b = new Browser();
        // The page is loaded under one SiteAt and posted back under a second one, which the test
        // name calls a restart. The postback must still list state 6's cities.
        using (var site = new ExpiryTests.SiteAt(System.DateTime.UtcNow.Hour, 4))
            b.Get(site.Url + "estado_cidade.aspx?Text1=TextEstado&Text2=TextCidade");
        using (new ExpiryTests.SiteAt(System.DateTime.UtcNow.Hour, 4))
            b.PostBack("DropDownList1", new Dictionary<string, string> { ["DropDownList1"] = "6" });
        Assert.Contains("<option value=\"JUAZEIRO DO NORTE\">", b.Html);
    }
}
