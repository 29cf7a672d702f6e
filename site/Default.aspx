<%@ Page language="c#" AutoEventWireup="false" Inherits="Default.TWebForm1" %>
<%@ Register TagPrefix="cc1" Namespace="ControleMessageBox" Assembly="velleria" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_Saldacao" Src="WebControl_TelaSaldacao.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_Links" Src="WebControl_TelaLinks.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_AnunLatEsq" Src="WebControl_AnunLatEsq.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_BannerTop" Src="WebControl_TelaTopo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_BannerAnu" Src="WebControl_TelaBannerAnu.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_BannerPub" Src="WebControl_TelaBannerPub.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_Ms" Src="WebControl_Ms.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_MegaBonus" Src="WebControl_MegaBonus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_Google" Src="WebControl_Google.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_Google2" Src="WebControl_Google2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_SubMarino" Src="WebControl_SubMarino.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_PagSeguro" Src="WebControl_PagSeguro.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_PagSeguro1" Src="WebControl_PagSeguro1.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_Mercado2" Src="WebControl_Mercado2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_MercadoLivre" Src="WebControl_MercadoLivre.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_FriendFinder1" Src="WebControl_FriendFinder1.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_FriendFinder2" Src="WebControl_FriendFinder2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_NorneMex" Src="WebControl_NorneMex.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_NorneMexVitrine" Src="WebControl_NorneMexVitrine.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_Catho" Src="WebControl_Catho.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_Dell" Src="WebControl_Dell.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_Dell1" Src="WebControl_Dell1.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_PortalEdu" Src="WebControl_PortalEdu.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_Manager" Src="WebControl_Manager.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_Buscape" Src="WebControl_Buscape.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_AmigosCom" Src="WebControl_AmigosCom.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_Publicidade" Src="WebControl_Publicidade.ascx" %>
<html>
<head><title>Classificados</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:WebControl_BannerTop id="WebControl_BannerTop1" runat="server"></uc1:WebControl_BannerTop>
<uc1:WebControl_Saldacao id="WebControl_Saldacao1" runat="server"></uc1:WebControl_Saldacao>
<uc1:WebControl_Links id="WebControl_Links1" runat="server"></uc1:WebControl_Links>
<uc1:WebControl_AnunLatEsq id="WebControl_AnunLatEsq1" runat="server"></uc1:WebControl_AnunLatEsq>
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
<uc1:WebControl_BannerAnu id="WebControl_BannerAnu1" runat="server"></uc1:WebControl_BannerAnu>
<uc1:WebControl_BannerPub id="WebControl_BannerPub1" runat="server"></uc1:WebControl_BannerPub>
<uc1:WebControl_Ms id="WebControl_Ms1" runat="server"></uc1:WebControl_Ms>
<uc1:WebControl_MegaBonus id="WebControl_MegaBonus1" runat="server"></uc1:WebControl_MegaBonus>
<uc1:WebControl_Google id="WebControl_Google1" runat="server"></uc1:WebControl_Google>
<uc1:WebControl_Google2 id="WebControl_Google21" runat="server"></uc1:WebControl_Google2>
<uc1:WebControl_SubMarino id="WebControl_SubMarino1" runat="server"></uc1:WebControl_SubMarino>
<uc1:WebControl_PagSeguro id="WebControl_PagSeguro1" runat="server"></uc1:WebControl_PagSeguro>
<uc1:WebControl_PagSeguro1 id="WebControl_PagSeguro11" runat="server"></uc1:WebControl_PagSeguro1>
<uc1:WebControl_Mercado2 id="WebControl_Mercado21" runat="server"></uc1:WebControl_Mercado2>
<uc1:WebControl_MercadoLivre id="WebControl_MercadoLivre1" runat="server"></uc1:WebControl_MercadoLivre>
<uc1:WebControl_FriendFinder1 id="WebControl_FriendFinder11" runat="server"></uc1:WebControl_FriendFinder1>
<uc1:WebControl_FriendFinder2 id="WebControl_FriendFinder21" runat="server"></uc1:WebControl_FriendFinder2>
<uc1:WebControl_NorneMex id="WebControl_NorneMex1" runat="server"></uc1:WebControl_NorneMex>
<uc1:WebControl_NorneMexVitrine id="WebControl_NorneMexVitrine1" runat="server"></uc1:WebControl_NorneMexVitrine>
<uc1:WebControl_Catho id="WebControl_Catho1" runat="server"></uc1:WebControl_Catho>
<uc1:WebControl_Dell id="WebControl_Dell1" runat="server"></uc1:WebControl_Dell>
<uc1:WebControl_Dell1 id="WebControl_Dell11" runat="server"></uc1:WebControl_Dell1>
<uc1:WebControl_PortalEdu id="WebControl_PortalEdu1" runat="server"></uc1:WebControl_PortalEdu>
<uc1:WebControl_Manager id="WebControl_Manager1" runat="server"></uc1:WebControl_Manager>
<uc1:WebControl_Buscape id="WebControl_Buscape1" runat="server"></uc1:WebControl_Buscape>
<uc1:WebControl_AmigosCom id="WebControl_AmigosCom1" runat="server"></uc1:WebControl_AmigosCom>
<uc1:WebControl_Publicidade id="WebControl_Publicidade1" runat="server"></uc1:WebControl_Publicidade>
<cc1:MessageBox id="MessageBox1" runat="server"></cc1:MessageBox>
</form>
</body>
</html>
