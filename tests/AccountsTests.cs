/*
 * End-to-end tests of registration, login, profile editing, the removal request and the temporary
 * password. Each test drives the pages through Browser and checks the HTML that comes back, the
 * rows in usuarios and the mail the site sends. LogIn, Editando and Dados build the requests, and
 * Assunto picks out one mail by its subject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class AccountsTests
{
    /// <summary>
    /// The alert the user form writes when the email already belongs to an account; the register
    /// test and the edit test both look for it.
    /// </summary>
    const string JaCadastrado = "alert(\"E-mail já cadastrado no sistema! Informe outro!\")";

    /// <summary>
    /// Returns the browser on whatever page the login leads to, so callers can check both a success
    /// and the error alert. It starts from WithWidth because a plain Browser's first visit to
    /// Default.aspx lands on Tela.aspx, as HomeTests shows.
    /// </summary>
    static Browser LogIn(string email, string senha = "senha1")
    {
        var b = Browser.WithWidth();
        b.Get("Login.aspx");
        b.Post(new Dictionary<string, string> { ["TextMail"] = email, ["TextSenha"] = senha }, "ButFinalizar");
        return b;
    }

    /// <summary>A new user, logged in, on the page with their own data.</summary>
    static Browser Editando(string email, out int usuario)
    {
        // The user must open their own usu_cod; EditOfAnotherUserLeadsToLogin shows that any other
        // code sends the browser to Login.aspx.
        usuario = Db.NewUser(email);
        var b = LogIn(email);
        b.Get("Usuario.aspx?usu_cod=" + usuario);
        return b;
    }

    /// <summary>
    /// The keys are the control ids of Usuario.aspx. The option value for CEARA depends on the
    /// form: 6 on a new registration and 0 when editing, as the asserts below show.
    /// </summary>
    static Dictionary<string, string> Dados(string email, string estado = "6", string nome = "Beltrano", string senha = "segredo9") => new Dictionary<string, string>
    {
        ["TextNome"] = nome, ["DropDownList1"] = estado, ["DropDownList2"] = "FORTALEZA",
        ["TextTelefone"] = "85 9999-0000", ["TextMail"] = email, ["TextSenha"] = senha,
    };

    /// <summary>
    /// Returns the single mail to that address whose Subject equals assunto. A subject of the form
    /// =?utf-8?B?...?= is base64-decoded first, so accented subjects such as Alteração de Cadastro
    /// still match. Single throws when no mail or two mails match, which fails the test.
    /// </summary>
    static string Assunto(string email, string assunto) => Mail.To(email).Single(m =>
    {
        string s = Regex.Match(m, "^Subject: (.*)$", RegexOptions.Multiline).Groups[1].Value;
        var b64 = Regex.Match(s, @"=\?utf-8\?B\?(.*)\?=");
        return (b64.Success ? System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(b64.Groups[1].Value)) : s) == assunto;
    });

    [Fact]
    public void RegisterListsCitiesOfTheStateSavesTheUserAndMailsThem()
    {
        string email = Db.Unique("novo") + "@example.com";
        var b = new Browser();
        b.Get("Usuario.aspx?novo=0");
        // The state list ends with an empty selected option, so a new form starts with no state
        // chosen and the cities come only after the postback below.
        Assert.Matches("TOCANTINS</option>\\s*<option selected=\"selected\" value=\"\"></option>\\s*</select>", b.Html);
        // Choosing state 6 by postback reloads the city list with Ceará's cities, so JUAZEIRO DO
        // NORTE is offered and SALVADOR is not.
        b.PostBack("DropDownList1", new Dictionary<string, string> { ["DropDownList1"] = "6" });
        Assert.Contains("<option value=\"JUAZEIRO DO NORTE\">", b.Html);
        Assert.DoesNotContain("<option value=\"SALVADOR\">", b.Html);

        b.Post(Dados(email), "ButSalvar");
        Assert.EndsWith("/Login.aspx?novo=0", b.Url.PathAndQuery);
        Assert.Contains("alert(\"Seus dados foram submetidos com sucesso!", b.Html);
        // usu_senha must equal Db.Md5 of the password rather than its plain text, while the
        // welcome mail checked below does carry the plain text.
        Assert.Equal(Db.Md5("segredo9"), Db.Scalar("select usu_senha from usuarios where usu_email = @a0", email));
        // The state is stored by its name, CEARA, although the form sent the value 6.
        Assert.Equal("CEARA FORTALEZA", Db.Scalar("select usu_estado || ' ' || usu_cidade from usuarios where usu_email = @a0", email));
        Assert.Contains("segredo9", Assunto(email, "Cadastro Efetuado"));
    }

    [Fact]
    public void RegisterMailsTheNameAsTyped()
    {
        string email = Db.Unique("nome") + "@example.com";
        var b = new Browser();
        b.Get("Usuario.aspx?novo=0");
        b.PostBack("DropDownList1", new Dictionary<string, string> { ["DropDownList1"] = "6" });
        b.Post(Dados(email, nome: "Ana & Bia"), "ButSalvar");
        // The name comes back in capitals and HTML-escaped inside STRONG: Ana & Bia becomes ANA
        // &amp; BIA.
        Assert.Contains("<STRONG>ANA &amp; BIA</STRONG>", Assunto(email, "Cadastro Efetuado"));
    }

    [Fact]
    public void RegisterRefusesAnEmailAlreadyRegisteredInAnyCase()
    {
        string email = Db.Unique("dup") + "@example.com";
        Db.NewUser(email);
        var b = new Browser();
        b.Get("Usuario.aspx?novo=0");
        b.PostBack("DropDownList1", new Dictionary<string, string> { ["DropDownList1"] = "6" });
        // Upper-casing the address shows that the duplicate check ignores case. The count uses
        // lower(usu_email), so a second row in either case would make it 2.
        b.Post(Dados(email.ToUpper()), "ButSalvar");
        Assert.Contains(JaCadastrado, b.Html);
        Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(1) from usuarios where lower(usu_email) = @a0", email)));
    }

    [Fact]
    public void LogInWithTheEmailInAnyCaseSetsTheSession()
    {
        string email = Db.Unique("login") + "@example.com";
        Db.NewUser(email);
        // The upper-cased address must still reach Anuncio.aspx. The home page then greets the
        // user as Fulano plus the address and offers logout.
        var b = LogIn(email.ToUpper());
        Assert.EndsWith("/Anuncio.aspx", b.Url.AbsolutePath);
        b.Get("Default.aspx");
        Assert.Contains("Fulano " + email, b.Html);
        Assert.Contains("Efetuar Logout", b.Html);
    }

    [Fact]
    public void LogInRefusesAWrongPasswordAndAnUnknownEmail()
    {
        string email = Db.Unique("errado") + "@example.com";
        Db.NewUser(email);
        // A wrong password and an address with no account both give the same alert text.
        Assert.Contains("alert(\"Dados incorretos!\")", LogIn(email, "outra").Html);
        Assert.Contains("alert(\"Dados incorretos!\")", LogIn(Db.Unique("nenhum") + "@example.com").Html);
    }

    [Fact]
    public void RegisterButtonLeadsToTheNewUserForm()
    {
        var b = new Browser();
        b.Get("Login.aspx");
        Assert.Contains("href=\"NovaSenha.aspx\"", b.Html);
        // An empty field set is enough, because the redirect to the new-user form depends only on
        // the ButRegistro click.
        b.Post(new Dictionary<string, string>(), "ButRegistro");
        Assert.EndsWith("/Usuario.aspx?novo=0", b.Url.PathAndQuery);
    }

    [Fact]
    public void EditShowsTheUsersDataSavesAndMails()
    {
        string email = Db.Unique("edita") + "@example.com";
        var b = Editando(email, out int usuario);
        Assert.Contains("value=\"Fulano " + email + "\"", b.Html);
        // On the edit form CEARA is option 0, not the 6 used when registering.
        Assert.Contains("<option selected=\"selected\" value=\"0\">CEARA</option>", b.Html);
        Assert.Contains("<option value=\"FORTALEZA\">FORTALEZA</option>", b.Html);

        // The saved row must show the name in capitals, Db.Md5 of the new password, and CEARA
        // FORTALEZA.
        b.Post(Dados(email, "0", "Novo Nome", "trocada1"), "ButSalvar");
        Assert.Contains("alert(\"Atualização submetida com sucesso!\")", b.Html);
        Assert.Equal("NOVO NOME", Db.Scalar("select usu_nome from usuarios where usu_cod = @a0", usuario));
        Assert.Equal(Db.Md5("trocada1") + " CEARA FORTALEZA", Db.Scalar("select usu_senha || ' ' || usu_estado || ' ' || usu_cidade from usuarios where usu_cod = @a0", usuario));
        Assert.Contains("NOVO NOME", Assunto(email, "Alteração de Cadastro"));
    }

    [Fact]
    public void EditThatTheDatabaseRefusesSaysSoAndMailsNothing()
    {
        string email = Db.Unique("preso") + "@example.com";
        var b = Editando(email, out int usuario);
        // A second connection updates the same row in a transaction that is not committed while
        // the page posts. The page's own write to that row then fails, and the test expects the
        // save-error alert and no mail.
        using var conexao = new FirebirdSql.Data.FirebirdClient.FbConnection(Db.ConnectionString);
        conexao.Open();
        using var outraEdicao = conexao.BeginTransaction();
        using var comando = new FirebirdSql.Data.FirebirdClient.FbCommand("update usuarios set usu_nome = 'OUTRO' where usu_cod = @a0", conexao, outraEdicao);
        comando.Parameters.AddWithValue("@a0", usuario);
        comando.ExecuteNonQuery();

        b.Post(Dados(email, "0"), "ButSalvar");
        Assert.Contains("alert(\"Erro ao executar a operação de gravação dos dados!\")", b.Html);
        Assert.Empty(Mail.To(email));
    }

    [Fact]
    public void EditRefusesAnotherUsersEmail()
    {
        string email = Db.Unique("meu") + "@example.com", outro = Db.Unique("outro") + "@example.com";
        Db.NewUser(outro);
        var b = Editando(email, out int usuario);
        // Another user's address, even upper-cased, counts as taken, and this user's row keeps its
        // own email.
        b.Post(Dados(outro.ToUpper(), "0"), "ButSalvar");
        Assert.Contains(JaCadastrado, b.Html);
        Assert.Equal(email, Db.Scalar("select usu_email from usuarios where usu_cod = @a0", usuario));
    }

    [Fact]
    public void EditOfAnotherUserLeadsToLogin()
    {
        string email = Db.Unique("eu") + "@example.com";
        Db.NewUser(email);
        int outro = Db.NewUser(Db.Unique("alheio") + "@example.com");
        var b = LogIn(email);
        // Asking for another user's usu_cod while logged in leads to Login.aspx instead of that
        // user's data.
        b.Get("Usuario.aspx?usu_cod=" + outro);
        Assert.EndsWith("/Login.aspx", b.Url.AbsolutePath);
    }

    [Fact]
    public void RemovalRequestMailsTheSiteFromTheUser()
    {
        string email = Db.Unique("sair") + "@example.com";
        var b = Editando(email, out _);
        // LinkButton1 is fired by a postback with no fields. The request mail goes out with the
        // user as From and must name the site's contact address.
        b.PostBack("LinkButton1");
        Assert.Contains("alert(\"Solicitação enviada com sucesso!\")", b.Html);
        string mail = Assunto(email, "Remover Cadastro");
        Assert.Contains("From: <" + email + ">", mail);
        Assert.Contains("contato@classificados.example", mail);
    }

    [Fact]
    public void NewPasswordRefusesAnUnknownEmail()
    {
        var b = new Browser();
        b.Get("NovaSenha.aspx");
        // An address that was never registered gets the not-registered alert.
        b.Post(new Dictionary<string, string> { ["TextMail"] = Db.Unique("ninguem") + "@example.com" }, "Button1");
        Assert.Contains("alert(\"E-mail não cadastrado ou incorreto!\")", b.Html);
    }

    /// <summary>
    /// Run with an all-lowercase name and a mixed-case one, so addresses with capitals are covered
    /// too.
    /// </summary>
    [Theory]
    [InlineData("esqueci")]
    [InlineData("EsqueciMaiusculas")]
    public void NewPasswordIsMailedAndLogsIn(string nome)
    {
        string email = Db.Unique(nome) + "@example.com";
        Db.NewUser(email);
        var b = new Browser();
        b.Get("NovaSenha.aspx");
        b.Post(new Dictionary<string, string> { ["TextMail"] = email }, "Button1");
        // The password is the digits after Senha Tempor...</STRONG> in the mail. \S+ skips the
        // accented end of the word, and an empty match means the mail held no password.
        string senha = Regex.Match(Assunto(email, "Senha Temporária"), "Senha Tempor\\S+</STRONG> (\\d+)").Groups[1].Value;
        Assert.NotEqual("", senha);
        // Logging in with the mailed password must reach the ad form.
        Assert.EndsWith("/Anuncio.aspx", LogIn(email, senha).Url.AbsolutePath);
    }
}
