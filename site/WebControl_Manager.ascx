<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_Manager.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="Manager">
