using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>The upkeep that the first load of Classificados.aspx runs by the server's local hour (issue 5),
/// each test on its own copy of the test site started with a TZ that puts its local hour where it needs.
/// In one collection with ViewingTests, so that no visit to the main test site runs its upkeep meanwhile.</summary>
[Collection("Classificados.aspx upkeep")]
public class ExpiryTests
{
    /// <summary>A copy of the test site on the port after the test site's plus n, its local hour at the given one.</summary>
    internal sealed class SiteAt : IDisposable
    {
        public readonly string Dir, Url;
        readonly Dictionary<string, string> env;

        public SiteAt(int hour, int n)
        {
            int port = new Uri(Browser.Root).Port + n;
            int offset = ((hour - DateTime.UtcNow.Hour) % 24 + 36) % 24 - 12;
            string folder = Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("SITE_DIR")), "tz" + port);
            Dir = Path.Combine(folder, "site");
            Url = "http://127.0.0.1:" + port + "/";
            env = new Dictionary<string, string> { ["PORT"] = port.ToString(), ["SITE"] = Dir, ["RUN"] = Path.Combine(folder, "run"),
                ["TZ"] = offset > 0 ? "Etc/GMT-" + offset : "Etc/GMT+" + -offset, ["F"] = folder };
            Run("rm -rf \"$F\" && mkdir -p \"$F\" && cp -r \"$SITE_DIR/.\" \"$SITE\" && ./start.sh > \"$F/start.log\" 2>&1");
        }

        void Run(string script)
        {
            var root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "start.sh"))) root = Path.GetDirectoryName(root);
            var info = new ProcessStartInfo("bash") { WorkingDirectory = root, ArgumentList = { "-c", script } };
            foreach (var v in env) info.Environment[v.Key] = v.Value;
            using var process = Process.Start(info);
            process.WaitForExit();
            Assert.True(process.ExitCode == 0, script);
        }

        public void Dispose() => Run("./start.sh stop");

        /// <summary>A blank image file under anuncios/imagens/ of this site, by the path an ad stores.</summary>
        public string NewImage()
        {
            string imagem = "anuncios/imagens/" + Db.Unique("img") + ".gif";
            Directory.CreateDirectory(Path.Combine(Dir, "anuncios/imagens"));
            File.Copy(Path.Combine(Dir, "imagens/botao.gif"), Path.Combine(Dir, imagem));
            return imagem;
        }
    }

    static object Confirmacao(int anuncio) => Db.Scalar("select anun_confirmacao from anuncios where anun_cod = @a0", anuncio);

    [Fact]
    public void MorningMailsTheAdvertiserAndMarksTheAd()
    {
        using var site = new SiteAt(9, 1);
        string email = Db.Unique("manha") + "@example.com";
        string titulo = Db.Unique("Manha ");
        int anuncio = Db.NewAd(Db.NewUser(email), titulo, -1);
        new Browser().Get(site.Url + "Classificados.aspx?anun_cod=" + anuncio);
        var mail = Assert.Single(Mail.To(email));
        Assert.Contains("Subject: =?utf-8?B?" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("Seu anúncio será finalizado!")) + "?=", mail);
        Assert.Contains("anun_cod=" + anuncio + "\">" + titulo + "</a>", mail);
        Assert.Equal("2", Confirmacao(anuncio));
    }

    [Fact]
    public void NightDeletesTheMarkedExpiredAdsAndTheirImageFiles()
    {
        using var site = new SiteAt(0, 2);
        string imagem = site.NewImage();
        int usuario = Db.NewUser(Db.Unique("noite") + "@example.com");
        int comImagem = Db.NewAd(usuario, Db.Unique("Noite "), -2, imagem: imagem, confirmacao: "2");
        int semImagem = Db.NewAd(usuario, Db.Unique("Noite "), -2, imagem: "imagens/velleria_sem_imagem.gif", confirmacao: "2");
        new Browser().Get(site.Url + "Classificados.aspx?anun_cod=" + comImagem);
        Assert.Null(Confirmacao(comImagem));
        Assert.Null(Confirmacao(semImagem));
        Assert.False(File.Exists(Path.Combine(site.Dir, imagem)));
        Assert.True(File.Exists(Path.Combine(site.Dir, "imagens/velleria_sem_imagem.gif")));
    }

    [Fact]
    public void ANeutralHourChangesNothing()
    {
        using var site = new SiteAt(15, 3);
        string imagem = site.NewImage();
        string email = Db.Unique("tarde") + "@example.com";
        int usuario = Db.NewUser(email);
        int aviso = Db.NewAd(usuario, Db.Unique("Tarde "), -1);
        int vencido = Db.NewAd(usuario, Db.Unique("Tarde "), -2, imagem: imagem, confirmacao: "2");
        new Browser().Get(site.Url + "Classificados.aspx?anun_cod=" + aviso);
        Assert.Empty(Mail.To(email));
        Assert.Equal("1", Confirmacao(aviso));
        Assert.Equal("2", Confirmacao(vencido));
        Assert.True(File.Exists(Path.Combine(site.Dir, imagem)));
        Db.Scalar("delete from anuncios where anun_cod = @a0", vencido); // its image is only in this copy
    }
}
