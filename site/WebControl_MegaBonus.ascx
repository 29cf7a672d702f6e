<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_MegaBonus.TWebUserControl1" %>
<%-- Plain stand-in markup for the partner's ad banner. --%>
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="imagens/botao.gif" AlternateText="MegaBonus"></asp:ImageButton>
