<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_Buscape.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="Buscape">
