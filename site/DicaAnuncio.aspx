<%@ Page language="c#" AutoEventWireup="false" Inherits="DicaAnuncio.TWebForm1" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title id="PageTitulo" runat="server"></title></head>
<body>
<asp:Image id="Image1" runat="server" ImageUrl="imagens/botao.gif"></asp:Image>
</body>
</html>
