<%@ Page language="c#" AutoEventWireup="false" Inherits="ComoFunciona.TWebForm1" %>
<html>
<head><title id="PageTitulo" runat="server"></title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Button id="Button2" runat="server" Text="Voltar"></asp:Button>
</form>
</body>
</html>
