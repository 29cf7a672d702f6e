<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_IndicaAmigo.TWebUserControl1" %>
<%@ Register TagPrefix="cc1" Namespace="ControleMessageBox" Assembly="velleria" %>
Seu nome: <asp:TextBox id="TextNome" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TextNome" ErrorMessage="Informe seu nome"></asp:RequiredFieldValidator><br>
Seu e-mail: <asp:TextBox id="TextEmail" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="TextEmail" ErrorMessage="Informe seu e-mail"></asp:RequiredFieldValidator>
<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="TextEmail" ErrorMessage="*"></asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="TextEmail" ErrorMessage="E-mail inválido" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"></asp:RegularExpressionValidator><br>
E-mail do amigo 1: <asp:TextBox id="TextEmail1" runat="server"></asp:TextBox>
<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="TextEmail1" ErrorMessage="E-mail inválido" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"></asp:RegularExpressionValidator><br>
E-mail do amigo 2: <asp:TextBox id="TextEmail2" runat="server"></asp:TextBox>
<asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="TextEmail2" ErrorMessage="E-mail inválido" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"></asp:RegularExpressionValidator><br>
E-mail do amigo 3: <asp:TextBox id="TextEmail3" runat="server"></asp:TextBox>
<asp:RegularExpressionValidator id="RegularExpressionValidator4" runat="server" ControlToValidate="TextEmail3" ErrorMessage="E-mail inválido" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"></asp:RegularExpressionValidator><br>
E-mail do amigo 4: <asp:TextBox id="TextEmail4" runat="server"></asp:TextBox>
<asp:RegularExpressionValidator id="RegularExpressionValidator5" runat="server" ControlToValidate="TextEmail4" ErrorMessage="E-mail inválido" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"></asp:RegularExpressionValidator><br>
E-mail do amigo 5: <asp:TextBox id="TextEmail5" runat="server"></asp:TextBox>
<asp:RegularExpressionValidator id="RegularExpressionValidator6" runat="server" ControlToValidate="TextEmail5" ErrorMessage="E-mail inválido" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"></asp:RegularExpressionValidator><br>
<asp:Button id="ButtonEnviar" runat="server" Text="Enviar"></asp:Button>
<asp:Button id="ButtonSair" runat="server" Text="Sair" CausesValidation="False"></asp:Button>
<cc1:MessageBox id="MessageBox1" runat="server"></cc1:MessageBox>
