<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_Mercado2.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="Mercado2">
