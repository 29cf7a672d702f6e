<%@ Page language="c#" AutoEventWireup="false" Inherits="DicaAnuncio.TWebForm1" %>
<html>
<head><title id="PageTitulo" runat="server"></title></head>
<body>
<asp:Image id="Image1" runat="server" ImageUrl="imagens/botao.gif"></asp:Image>
</body>
</html>
