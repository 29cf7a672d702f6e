<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_NorneMexVitrine.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="NorneMexVitrine">
