<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_MercadoLivre.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="MercadoLivre">
