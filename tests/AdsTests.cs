/*
 * End-to-end tests of the ad form Anuncio.aspx. They cover posting with and without a picture,
 * refusing repeated titles and bad images, editing, renewing, and deleting ads and images. They
 * also check how an ad shows on the home page and in rss/anuncios.xml. Each test logs in a fresh
 * user with LoggedIn and fills the form with Submit. It then checks the anuncios rows by SQL and
 * fetches the pages and files the site serves.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Xunit;

public class AdsTests
{
    /// <summary>
    /// An empty name and zero bytes make file1 look like a box left blank.
    /// </summary>
    static readonly (string name, byte[] data) NoFile = ("", new byte[0]);

    /// <summary>A new user logged in through Login.aspx, which leads to Anuncio.aspx.</summary>
    static Browser LoggedIn(out int usuario)
    {
        string email = Db.Unique("ads") + "@example.com";
        usuario = Db.NewUser(email);
        var b = new Browser();
        b.Get("Login.aspx");
        b.Post(new Dictionary<string, string> { ["TextMail"] = email, ["TextSenha"] = "senha1" }, "ButFinalizar");
        // Every test fails here, rather than later, if login stops leading to the ad form.
        Assert.EndsWith("/Anuncio.aspx", b.Url.AbsolutePath);
        return b;
    }

    /// <summary>Fills the form as a user would and clicks the button, sending file1 as the browser does.</summary>
    static string Submit(Browser b, string button, string titulo, (string, byte[]) file, string dias = "10", bool renovar = false)
    {
        // The section is always Empregos and the description is derived from the title. CheckBox1
        // is added only when renovar is set, just as a browser leaves out an unticked box, and the
        // file is sent under its input name, file1.
        var fields = new Dictionary<string, string> { ["DropDownList"] = "Empregos", ["TextTitulo"] = titulo, ["FreeTextBoxDesc"] = "Descrição de " + titulo, ["DropDownListDias"] = dias };
        if (renovar) fields["CheckBox1"] = "on";
        return b.Post(fields, button, new Dictionary<string, (string, byte[])> { ["file1"] = file });
    }

    /// <summary>
    /// The content starts with GIF89a, the GIF header, followed by a marker, so a test can tell
    /// from the served bytes which upload a file came from.
    /// </summary>
    static (string, byte[]) Gif(string conteudo) => ("foto.gif", Encoding.ASCII.GetBytes("GIF89a" + conteudo));

    /// <summary>
    /// The ad is found by owner and upper-cased title, because the titles are saved in capitals.
    /// </summary>
    static int Codigo(int usuario, string titulo) =>
        Convert.ToInt32(Db.Scalar("select anun_cod from anuncios where usu_cod = @a0 and anun_titulo = @a1", usuario, titulo.ToUpper()));

    static string Imagem(int anuncio) => Convert.ToString(Db.Scalar("select anun_imagem from anuncios where anun_cod = @a0", anuncio));

    [Fact]
    public void PostsAnAdWithAGifThatIsStoredShownListedAndInTheRss()
    {
        var visitante = new Browser();
        visitante.Get("Anuncio.aspx");
        // A visitor who is not logged in is sent to Login.aspx.
        Assert.EndsWith("/Login.aspx", visitante.Url.AbsolutePath);

        var b = LoggedIn(out int usuario);
        string titulo = Db.Unique("Bicicleta ");
        Submit(b, "ButSalvar", titulo, Gif("post"));
        int anuncio = Codigo(usuario, titulo);
        // anun_data is today plus the chosen days, and 10 is Submit's default.
        Assert.Equal(DateTime.Today.AddDays(10), Convert.ToDateTime(Db.Scalar("select anun_data from anuncios where anun_cod = @a0", anuncio)));
        Assert.Equal("1", Db.Scalar("select anun_confirmacao from anuncios where anun_cod = @a0", anuncio));
        Assert.Equal("Empregos", Db.Scalar("select anun_secao from anuncios where anun_cod = @a0", anuncio));
        string imagem = Imagem(anuncio);
        // The stored anun_imagem is a relative path with the upload's extension, and the site
        // serves the file at that same path, as the fetch below shows.
        Assert.StartsWith("anuncios/imagens/", imagem);
        Assert.EndsWith(".gif", imagem);

        // After saving, the page lists the new ad with a link that edits it by anun_cod.
        Assert.Contains("Anuncio.aspx?anun_cod=" + anuncio + "\"", b.Html);
        Assert.Equal("GIF89apost", new Browser().Get(imagem));
        Assert.Contains("src=\"" + imagem + "\"", b.Get("Anuncio.aspx?anun_cod=" + anuncio));
        Assert.Contains(titulo.ToUpper(), new Browser().Get("rss/anuncios.xml"));
        // The home page links the ad through Classificados.aspx, not Anuncio.aspx.
        Assert.Contains("Classificados.aspx?anun_cod=" + anuncio + "\"", Browser.WithWidth().Get("Default.aspx"));
    }

    [Fact]
    public void ATitleTheUserAlreadyHasIsRefused()
    {
        var b = LoggedIn(out int usuario);
        string titulo = Db.Unique("Repetido ");
        Db.NewAd(usuario, titulo.ToUpper(), 5);
        // The existing title is stored in capitals and the new one is typed in lower case, so the
        // repeat check must ignore case.
        Submit(b, "ButSalvar", titulo.ToLower(), NoFile);
        Assert.Contains("alert(\"Título já existente! Não é permitido títulos repetidos.", b.Html);
        Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(1) from anuncios where usu_cod = @a0", usuario)));
    }

    [Fact]
    public void AnImageOfAnotherTypeIsRefused()
    {
        var b = LoggedIn(out int usuario);
        // A .png name is refused whatever its bytes, and no row is added.
        Submit(b, "ButSalvar", Db.Unique("Png "), ("foto.png", new byte[100]));
        Assert.Contains("alert(\"Só é permitido imagens do tipo *.jpg e *.gif\")", b.Html);
        Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(1) from anuncios where usu_cod = @a0", usuario)));
    }

    [Fact]
    public void AnImageOver150KbIsRefused()
    {
        var b = LoggedIn(out int usuario);
        // 151 * 1024 bytes is 1 KB over the 150 KB limit, so the upload must be refused.
        Submit(b, "ButSalvar", Db.Unique("Grande "), ("foto.jpg", new byte[151 * 1024]));
        Assert.Contains("alert(\"O tamanho máximo permitido do arquivo é de 150Kb\")", b.Html);
        Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(1) from anuncios where usu_cod = @a0", usuario)));
    }

    [Fact]
    public void EditingOnesAdFillsTheFormSavesRenewsAndDeletesItsImage()
    {
        var b = LoggedIn(out int usuario);
        int anuncio = Db.NewAd(usuario, Db.Unique("ANTIGO "), 3, "Imóveis", "texto antigo");
        int alheio = Db.NewAd(Db.NewUser(Db.Unique("outro") + "@example.com"), Db.Unique("Alheio "), 3);
        // Opening another user's ad by its code sends this user to Login.aspx.
        b.Get("Anuncio.aspx?anun_cod=" + alheio);
        Assert.EndsWith("/Login.aspx", b.Url.AbsolutePath);

        b.Get("Anuncio.aspx?anun_cod=" + anuncio);
        Assert.Contains("<option selected=\"selected\" value=\"Imóveis\">", b.Html);
        Assert.Contains("texto antigo", b.Html);
        string titulo = Db.Unique("Novo ");
        // Without renovar the date stays at today plus the ad's own 3 days, not Submit's 10, while
        // the title and the image are replaced.
        Submit(b, "ButSalvar", titulo, Gif("edit"));
        Assert.Equal(titulo.ToUpper(), Db.Scalar("select anun_titulo from anuncios where anun_cod = @a0", anuncio));
        Assert.Equal(DateTime.Today.AddDays(3), Convert.ToDateTime(Db.Scalar("select anun_data from anuncios where anun_cod = @a0", anuncio)));
        string imagem = Imagem(anuncio);
        Assert.Equal("GIF89aedit", new Browser().Get(imagem));

        b.Get("Anuncio.aspx?anun_cod=" + anuncio);
        // With CheckBox1 ticked and 30 days, the end date moves to today plus 30. Posting no file
        // keeps the stored image path.
        Submit(b, "ButSalvar", titulo, NoFile, "30", renovar: true);
        Assert.Equal(DateTime.Today.AddDays(30), Convert.ToDateTime(Db.Scalar("select anun_data from anuncios where anun_cod = @a0", anuncio)));
        Assert.Equal(imagem, Imagem(anuncio));

        b.Get("Anuncio.aspx?anun_cod=" + anuncio);
        // ButExcluirImg empties anun_imagem and keeps the ad, and the old file is no longer served
        // with its content.
        Submit(b, "ButExcluirImg", titulo, NoFile);
        Assert.Equal("", Imagem(anuncio));
        Assert.Equal(titulo.ToUpper(), Db.Scalar("select anun_titulo from anuncios where anun_cod = @a0", anuncio));
        Assert.NotEqual("GIF89aedit", new Browser().Get(imagem));
    }

    [Fact]
    public void EditingSelectsTheAdsSectionAndKeepsItsOwnDateWhileAnotherUserEdits()
    {
        var a = LoggedIn(out int usuarioA);
        var b = LoggedIn(out int usuarioB);
        // B loads its own 20-day ad between A's page load and A's postback and save. A's ad must
        // still keep today plus 3, so one user's form state never reaches another's.
        int anuncioA = Db.NewAd(usuarioA, Db.Unique("DATA A "), 3, "Imóveis");
        int anuncioB = Db.NewAd(usuarioB, Db.Unique("DATA B "), 20, "Diversos");
        a.Get("Anuncio.aspx?anun_cod=" + anuncioA);
        Assert.Contains("<option value=\"Automóveis\">", a.Html);
        Assert.Contains("<option selected=\"selected\" value=\"Imóveis\">", a.Html);
        b.Get("Anuncio.aspx?anun_cod=" + anuncioB);
        // The postback changes the section, which must not reset the date that A's form holds.
        a.PostBack("DropDownList", new Dictionary<string, string> { ["DropDownList"] = "Empregos" });
        Submit(a, "ButSalvar", Db.Unique("Data A "), NoFile);
        Assert.Equal(DateTime.Today.AddDays(3), Convert.ToDateTime(Db.Scalar("select anun_data from anuncios where anun_cod = @a0", anuncioA)));
    }

    [Fact]
    public void ADeletedAdIsNotPublishedInTheRss()
    {
        var b = LoggedIn(out int usuario);
        string titulo = Db.Unique("Sumido ");
        int anuncio = Db.NewAd(usuario, titulo.ToUpper(), 5);
        b.Get("Anuncio.aspx?anun_cod=" + anuncio);
        // ButExcluir deletes the row, and the feed fetched afterwards no longer has the title.
        Submit(b, "ButExcluir", titulo, NoFile);
        Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(1) from anuncios where anun_cod = @a0", anuncio)));
        Assert.DoesNotContain(titulo.ToUpper(), new Browser().Get("rss/anuncios.xml"));
    }

    [Fact]
    public void DeletingAnAdRemovesItAndItsImage()
    {
        var b = LoggedIn(out int usuario);
        string titulo = Db.Unique("Apagar ");
        Submit(b, "ButSalvar", titulo, Gif("apagar"));
        int anuncio = Codigo(usuario, titulo);
        string imagem = Imagem(anuncio);
        b.Get("Anuncio.aspx?anun_cod=" + anuncio);
        Submit(b, "ButExcluir", titulo, NoFile);
        Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(1) from anuncios where anun_cod = @a0", anuncio)));
        // The image file is removed along with the ad, and the page no longer links to it.
        Assert.NotEqual("GIF89aapagar", new Browser().Get(imagem));
        Assert.DoesNotContain("anun_cod=" + anuncio + "\"", b.Html);
    }

    [Fact]
    public void TheSexoSectionShowsItsRulesAndTheTipsButtonOpensDicaAnuncio()
    {
        var b = LoggedIn(out _);
        // The SEXO - Profissionais section shows its own rules, and switching to Diversos replaces
        // them with the general notice.
        b.PostBack("DropDownList", new Dictionary<string, string> { ["DropDownList"] = "SEXO - Profissionais" });
        Assert.Contains("Está vetado e proibido apresentar", b.Html);
        Assert.Contains("cessão especifica (SEXO - Profissionais)", b.Html);
        Assert.Contains("Atenção:", b.Html);
        b.PostBack("DropDownList", new Dictionary<string, string> { ["DropDownList"] = "Diversos" });
        Assert.Contains("Comunicado Importante:", b.Html);
        Assert.DoesNotContain("Está vetado", b.Html);

        // ImageButton1 answers with a script that opens DicaAnuncio.aspx, and that page is then
        // fetched to check its title.
        b.Post(new Dictionary<string, string>(), "ImageButton1");
        Assert.Contains("window.open(\"DicaAnuncio.aspx\"", b.Html);
        b.Get("DicaAnuncio.aspx");
        Assert.Contains("<title id=\"PageTitulo\">Classificados.example", b.Html);
    }
}
