<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_BannerAnu.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="BannerAnu">
