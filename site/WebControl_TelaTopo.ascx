<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_BannerTop.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="BannerTop">
