<%@ Page language="c#" AutoEventWireup="false" Inherits="Marketing.TWebForm1" %>
<%@ Register TagPrefix="cc1" Namespace="ControleMessageBox" Assembly="velleria" %>
<html>
<head><title id="PageTitulo" runat="server"></title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="Label1" runat="server"></asp:Label>
<asp:CheckBox id="CheckBox1" runat="server"></asp:CheckBox>
<asp:LinkButton id="LinkButton1" runat="server"></asp:LinkButton>
<asp:Button id="Button2" runat="server" Text="Voltar"></asp:Button>
<cc1:MessageBox id="MessageBox1" runat="server"></cc1:MessageBox>
</form>
</body>
</html>
