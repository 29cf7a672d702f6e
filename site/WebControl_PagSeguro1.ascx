<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_PagSeguro1.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="PagSeguro1">
