<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_SubMarino.TWebUserControl1" %>
<%-- Plain stand-in markup for the partner's ad banner. --%>
<img src="imagens/botao.gif" alt="SubMarino">
