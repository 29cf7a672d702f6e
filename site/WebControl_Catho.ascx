<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_Catho.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="Catho">
