<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_Google2.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="Google2">
