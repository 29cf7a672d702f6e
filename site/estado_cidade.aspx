<%@ Page language="c#" AutoEventWireup="false" Inherits="EstadosCidades.TWebForm1" %>
<html>
<head><title id="PageTitulo" runat="server"></title></head>
<body>
<form id="Form1" method="post" runat="server">
Estado: <asp:DropDownList id="DropDownList1" runat="server" AutoPostBack="True"></asp:DropDownList><br>
Cidade: <asp:DropDownList id="DropDownList2" runat="server"></asp:DropDownList><br>
<asp:Button id="Button1" runat="server" Text="Confirmar"></asp:Button>
</form>
</body>
</html>
