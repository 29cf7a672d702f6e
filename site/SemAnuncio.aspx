<%@ Page language="c#" AutoEventWireup="false" Inherits="SemAnuncio.TWebForm1" %>
<html>
<head><title id="PageTitulo" runat="server"></title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>Anúncio não encontrado.</p>
<asp:DataGrid id="DataGrid1" runat="server"></asp:DataGrid>
<asp:Button id="Button1" runat="server" Text="Anuncie grátis"></asp:Button>
<asp:Button id="Button2" runat="server" Text="Voltar"></asp:Button>
</form>
</body>
</html>
