<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_MegaBonus.TWebUserControl1" %>
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="imagens/botao.gif" AlternateText="MegaBonus"></asp:ImageButton>
