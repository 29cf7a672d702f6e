<%@ Page language="c#" AutoEventWireup="false" Inherits="Login.TWebForm1" %>
<%@ Register TagPrefix="cc1" Namespace="ControleMessageBox" Assembly="velleria" %>
<html>
<head><title id="PageTitulo" runat="server"></title></head>
<body>
<form id="Form1" method="post" runat="server">
E-mail: <asp:TextBox id="TextMail" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TextMail" ErrorMessage="Informe o e-mail">*</asp:RequiredFieldValidator><br>
Senha: <asp:TextBox id="TextSenha" runat="server" TextMode="Password"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="TextSenha" ErrorMessage="Informe a senha">*</asp:RequiredFieldValidator><br>
<asp:TextBox id="TextCidade" runat="server" Visible="False"></asp:TextBox>
<asp:Button id="ButFinalizar" runat="server" Text="Entrar"></asp:Button>
<asp:Button id="ButRegistro" runat="server" Text="Cadastre-se" CausesValidation="False"></asp:Button>
<asp:Button id="ButCancelar" runat="server" Text="Cancelar" CausesValidation="False"></asp:Button>
<asp:Button id="Button2" runat="server" Text="Voltar" CausesValidation="False"></asp:Button><br>
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="NovaSenha.aspx">Esqueceu a senha?</asp:HyperLink>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
<cc1:MessageBox id="MessageBox1" runat="server"></cc1:MessageBox>
</form>
</body>
</html>
