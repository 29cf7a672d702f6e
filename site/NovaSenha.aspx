<%@ Page language="c#" AutoEventWireup="false" Inherits="NovaSenha.TWebForm1" %>
<%@ Register TagPrefix="cc1" Namespace="ControleMessageBox" Assembly="velleria" %>
<html>
<head><title id="PageTitulo" runat="server"></title></head>
<body>
<form id="Form1" method="post" runat="server">
E-mail: <asp:TextBox id="TextMail" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TextMail" ErrorMessage="Informe o e-mail">*</asp:RequiredFieldValidator><br>
<asp:Button id="Button1" runat="server" Text="Enviar nova senha"></asp:Button>
<asp:Button id="Button2" runat="server" Text="Voltar" CausesValidation="False"></asp:Button>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
<cc1:MessageBox id="MessageBox1" runat="server"></cc1:MessageBox>
</form>
</body>
</html>
