<%@ Page language="c#" AutoEventWireup="false" Inherits="Usuario.TWebForm1" %>
<%@ Register TagPrefix="cc1" Namespace="ControleMessageBox" Assembly="velleria" %>
<html>
<head><title id="PageTitulo" runat="server"></title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="LabelTitulo" runat="server"></asp:Label><br>
Nome: <asp:TextBox id="TextNome" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TextNome" ErrorMessage="Informe o nome">*</asp:RequiredFieldValidator><br>
Estado: <asp:DropDownList id="DropDownList1" runat="server" AutoPostBack="True"></asp:DropDownList>
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="DropDownList1" ErrorMessage="Informe o estado">*</asp:RequiredFieldValidator><br>
Cidade: <asp:DropDownList id="DropDownList2" runat="server"></asp:DropDownList>
<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="DropDownList2" ErrorMessage="Informe a cidade">*</asp:RequiredFieldValidator><br>
Telefone: <asp:TextBox id="TextTelefone" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="TextTelefone" ErrorMessage="Informe o telefone">*</asp:RequiredFieldValidator><br>
E-mail: <asp:TextBox id="TextMail" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="TextMail" ErrorMessage="Informe o e-mail">*</asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="TextMail" ErrorMessage="E-mail inválido" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*">*</asp:RegularExpressionValidator><br>
Senha: <asp:TextBox id="TextSenha" runat="server" TextMode="Password"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="TextSenha" ErrorMessage="Informe a senha">*</asp:RequiredFieldValidator><br>
<asp:CheckBox id="CheckBox1" runat="server" Text="Desejo receber publicidade"></asp:CheckBox><br>
<asp:Label id="Label1" runat="server"></asp:Label><br>
<asp:Button id="ButSalvar" runat="server" Text="Salvar"></asp:Button>
<asp:Button id="ButAnuncio" runat="server" Text="Editar Anúncio" CausesValidation="False"></asp:Button>
<asp:Button id="ButCancelar" runat="server" Text="Cancelar" CausesValidation="False"></asp:Button>
<asp:Button id="Button2" runat="server" Text="Voltar" CausesValidation="False"></asp:Button>
<asp:LinkButton id="LinkButton1" runat="server" CausesValidation="False">Remover Cadastro</asp:LinkButton>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
<cc1:MessageBox id="MessageBox1" runat="server"></cc1:MessageBox>
</form>
</body>
</html>
