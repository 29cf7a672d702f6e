<%@ Page language="c#" AutoEventWireup="false" Inherits="AnuncioRestrito.TWebForm1" %>
<html>
<head><title>Classificados</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Button id="Button1" runat="server" Text="Anuncie grátis"></asp:Button>
<asp:Button id="Button2" runat="server" Text="Voltar"></asp:Button>
<p>Seção restrita: SEXO - Profissionais</p>
<asp:Button id="Button5" runat="server" Text="Entrar"></asp:Button>
<asp:Button id="Button4" runat="server" Text="Sair"></asp:Button>
<p><asp:Button id="Button3" runat="server" Text="Voltar"></asp:Button></p>
</form>
</body>
</html>
