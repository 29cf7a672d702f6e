<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_NorneMex.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="NorneMex">
