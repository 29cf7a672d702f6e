<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_Google.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="Google">
