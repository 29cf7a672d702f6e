<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_PagSeguro.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="PagSeguro">
