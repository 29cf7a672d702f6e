<%@ Page language="c#" AutoEventWireup="false" Inherits="ClassificadosSexo.TWebForm1" %>
<%@ Register TagPrefix="cc1" Namespace="ControleMessageBox" Assembly="velleria" %>
<html>
<head><title id="PageTitulo" runat="server"></title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Button id="Button1" runat="server" Text="Anuncie grátis"></asp:Button>
<asp:Button id="Button2" runat="server" Text="Voltar"></asp:Button>
<h2><asp:Label id="Label1" runat="server"></asp:Label></h2>
<p>Seção: <asp:Label id="Label2" runat="server"></asp:Label></p>
<p>Anunciante: <asp:Label id="Label3" runat="server"></asp:Label></p>
<p>Cidade: <asp:Label id="Label4" runat="server"></asp:Label> Estado: <asp:Label id="Label5" runat="server"></asp:Label></p>
<p>Contato: <asp:Label id="Label8" runat="server"></asp:Label> Telefone: <asp:Label id="Label9" runat="server"></asp:Label></p>
<p>E-mail: <asp:LinkButton id="LinkButton1" runat="server"></asp:LinkButton></p>
<p>Expira em: <asp:Label id="Label6" runat="server"></asp:Label></p>
<asp:Label id="Label7" runat="server"></asp:Label>
<asp:Image id="Image1" runat="server"></asp:Image>
<p><asp:Button id="Button3" runat="server" Text="Voltar"></asp:Button></p>
<cc1:MessageBox id="MessageBox1" runat="server"></cc1:MessageBox>
</form>
</body>
</html>
