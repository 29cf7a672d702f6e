<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_PortalEdu.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="PortalEdu">
