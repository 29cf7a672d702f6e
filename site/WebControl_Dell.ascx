<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_Dell.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="Dell">
