<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_SubMarino.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="SubMarino">
