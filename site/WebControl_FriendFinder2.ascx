<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_FriendFinder2.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="FriendFinder2">
