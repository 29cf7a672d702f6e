<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_BannerPub.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="BannerPub">
