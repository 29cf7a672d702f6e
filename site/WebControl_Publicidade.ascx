<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_Publicidade.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="Publicidade">
