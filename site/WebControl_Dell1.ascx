<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_Dell1.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="Dell1">
