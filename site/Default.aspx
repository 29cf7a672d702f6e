<%@ Page language="c#" AutoEventWireup="false" Inherits="Default.TWebForm1" %>
<%@ Register TagPrefix="cc1" Namespace="ControleMessageBox" Assembly="velleria" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_Saldacao" Src="WebControl_TelaSaldacao.ascx" %>
<html>
<head><title>Classificados</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:WebControl_Saldacao id="WebControl_Saldacao1" runat="server"></uc1:WebControl_Saldacao>
<asp:Label id="Label1" runat="server"></asp:Label>
<asp:Image id="Image1" runat="server" ImageUrl="imagens/botao.gif"></asp:Image>
<asp:ImageButton id="ImageButton2" runat="server" ImageUrl="imagens/botao.gif" AlternateText="Parceiro"></asp:ImageButton>
<asp:ImageButton id="ImageButton5" runat="server" ImageUrl="imagens/botao.gif" AlternateText="RSS"></asp:ImageButton>
<asp:ImageButton id="ImageButton6" runat="server" ImageUrl="imagens/botao.gif" AlternateText="Indique a um amigo"></asp:ImageButton>
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="ComoFunciona.aspx">Como funciona</asp:HyperLink>
<asp:Button id="Button1" runat="server" Text="Anuncie grátis"></asp:Button>
<p>
<asp:TextBox id="TextPesquisa" runat="server"></asp:TextBox>
<asp:DropDownList id="DropDownList" runat="server">
  <asp:ListItem>Todas as seções</asp:ListItem>
  <asp:ListItem>Automóveis</asp:ListItem>
  <asp:ListItem>Imóveis</asp:ListItem>
  <asp:ListItem>Empregos</asp:ListItem>
  <asp:ListItem>Informática</asp:ListItem>
  <asp:ListItem>Serviços</asp:ListItem>
  <asp:ListItem>Diversos</asp:ListItem>
  <asp:ListItem>SEXO - Profissionais</asp:ListItem>
</asp:DropDownList>
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="imagens/botao.gif" AlternateText="Localizar"></asp:ImageButton>
<asp:LinkButton id="LinkButton1" runat="server">Todos os anúncios</asp:LinkButton>
<asp:LinkButton id="LinkButton2" runat="server">Limpar pesquisa</asp:LinkButton>
</p>
<p>
<asp:DropDownList id="DropList_Estados" runat="server" AutoPostBack="True"></asp:DropDownList>
<asp:ImageButton id="ImageButton3" runat="server" ImageUrl="imagens/botao.gif" AlternateText="Localizar no estado"></asp:ImageButton>
<asp:DropDownList id="DropList_Cidades" runat="server"></asp:DropDownList>
<asp:ImageButton id="ImageButton4" runat="server" ImageUrl="imagens/botao.gif" AlternateText="Localizar na cidade"></asp:ImageButton>
<asp:ListBox id="ListBox1" runat="server" Visible="False"></asp:ListBox>
</p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20">
  <Columns>
    <asp:BoundColumn DataField="anun_imagem"></asp:BoundColumn>
    <asp:HyperLinkColumn DataTextField="anun_titulo" DataNavigateUrlField="anun_cod" DataNavigateUrlFormatString="Classificados.aspx?anun_cod={0}" HeaderText="Anúncio"></asp:HyperLinkColumn>
    <asp:BoundColumn DataField="anun_secao" HeaderText="Seção"></asp:BoundColumn>
  </Columns>
</asp:DataGrid>
<h3>Mais visualizados</h3>
<asp:DataGrid id="DataGridV1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="5" ShowHeader="False">
  <Columns>
    <asp:BoundColumn DataField="anun_imagem" DataFormatString="&lt;img height=&quot;60&quot; src=&quot;{0}&quot;&gt;"></asp:BoundColumn>
    <asp:HyperLinkColumn DataTextField="anun_titulo" DataNavigateUrlField="anun_cod" DataNavigateUrlFormatString="Classificados.aspx?anun_cod={0}"></asp:HyperLinkColumn>
  </Columns>
</asp:DataGrid>
<asp:DataGrid id="DataGridV2" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" ShowHeader="False">
  <Columns>
    <asp:HyperLinkColumn DataTextField="anun_titulo" DataNavigateUrlField="anun_cod" DataNavigateUrlFormatString="Classificados.aspx?anun_cod={0}"></asp:HyperLinkColumn>
  </Columns>
</asp:DataGrid>
<asp:Label id="Label2" runat="server"></asp:Label>
<asp:DataGrid id="DataGrid2" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="5" ShowHeader="False">
  <Columns>
    <asp:BoundColumn DataField="anun_imagem" DataFormatString="&lt;img height=&quot;60&quot; src=&quot;{0}&quot;&gt;"></asp:BoundColumn>
    <asp:HyperLinkColumn DataTextField="anun_titulo" DataNavigateUrlField="anun_cod" DataNavigateUrlFormatString="Classificados.aspx?anun_cod={0}"></asp:HyperLinkColumn>
  </Columns>
</asp:DataGrid>
<asp:Label id="Label3" runat="server"></asp:Label>
<asp:Image id="Image2" runat="server" ImageUrl="imagens/botao.gif"></asp:Image>
<cc1:MessageBox id="MessageBox1" runat="server"></cc1:MessageBox>
</form>
</body>
</html>
