<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_AmigosCom.TWebUserControl1" %>
<img src="imagens/botao.gif" alt="AmigosCom">
