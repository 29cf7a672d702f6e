<%@ Page language="c#" AutoEventWireup="false" Inherits="Anuncio.TWebForm1" %>
<%@ Register TagPrefix="cc1" Namespace="ControleMessageBox" Assembly="velleria" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="velleria" %>
<html>
<head><title id="PageTitulo" runat="server"></title></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<asp:Button id="ButAlterarDados" runat="server" Text="Alterar dados" CausesValidation="False"></asp:Button>
<asp:Button id="ButCancelar" runat="server" Text="Sair" CausesValidation="False"></asp:Button>
<asp:Button id="Button2" runat="server" Text="Voltar" CausesValidation="False"></asp:Button>
<asp:TextBox id="TextMail" runat="server" Visible="False"></asp:TextBox>
<p>
Seção: <asp:DropDownList id="DropDownList" runat="server" AutoPostBack="True">
  <asp:ListItem>Automóveis</asp:ListItem>
  <asp:ListItem>Imóveis</asp:ListItem>
  <asp:ListItem>Empregos</asp:ListItem>
  <asp:ListItem>Informática</asp:ListItem>
  <asp:ListItem>Serviços</asp:ListItem>
  <asp:ListItem>Diversos</asp:ListItem>
  <asp:ListItem>SEXO - Profissionais</asp:ListItem>
</asp:DropDownList>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="DropDownList" ErrorMessage="Seção">*</asp:RequiredFieldValidator>
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="imagens/botao.gif" AlternateText="Dicas" CausesValidation="False"></asp:ImageButton>
</p>
<asp:Label id="Label1" runat="server"></asp:Label>
<asp:Label id="Label2" runat="server"></asp:Label>
<p>
Título: <asp:TextBox id="TextTitulo" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="TextTitulo" ErrorMessage="Título">*</asp:RequiredFieldValidator>
</p>
<p>
Descrição: <FTB:FreeTextBox id="FreeTextBoxDesc" runat="server"></FTB:FreeTextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="FreeTextBoxDesc" ErrorMessage="Descrição">*</asp:RequiredFieldValidator>
</p>
<p>
Dias: <asp:DropDownList id="DropDownListDias" runat="server">
  <asp:ListItem>5</asp:ListItem>
  <asp:ListItem>10</asp:ListItem>
  <asp:ListItem>15</asp:ListItem>
  <asp:ListItem>20</asp:ListItem>
  <asp:ListItem>30</asp:ListItem>
</asp:DropDownList>
<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="DropDownListDias" ErrorMessage="Dias">*</asp:RequiredFieldValidator>
<asp:CheckBox id="CheckBox1" runat="server" Text="Renovar"></asp:CheckBox>
</p>
<p>
Imagem (*.jpg ou *.gif, até 150Kb): <input id="file1" type="file" runat="server">
<asp:Image id="ImageAnuncio" runat="server"></asp:Image>
<asp:Button id="ButExcluirImg" runat="server" Text="Excluir imagem" CausesValidation="False"></asp:Button>
</p>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
<asp:Button id="ButSalvar" runat="server" Text="Salvar"></asp:Button>
<asp:Button id="ButNovo" runat="server" Text="Novo" CausesValidation="False"></asp:Button>
<asp:Button id="ButExcluir" runat="server" Text="Excluir" CausesValidation="False"></asp:Button>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
  <Columns>
    <asp:HyperLinkColumn DataTextField="anun_titulo" DataNavigateUrlField="anun_cod" DataNavigateUrlFormatString="Anuncio.aspx?anun_cod={0}" HeaderText="Meus anúncios"></asp:HyperLinkColumn>
    <asp:BoundColumn DataField="anun_secao" HeaderText="Seção"></asp:BoundColumn>
  </Columns>
</asp:DataGrid>
<cc1:MessageBox id="MessageBox1" runat="server"></cc1:MessageBox>
</form>
</body>
</html>
