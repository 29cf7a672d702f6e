<%@ Page language="c#" AutoEventWireup="false" Inherits="IndicaAmigo.TWebForm1" %>
<%@ Register TagPrefix="uc1" TagName="WebControl_IndicaAmigo" Src="WebControl_IndicaAmigo.ascx" %>
<html>
<head><title>Indique a um amigo</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:WebControl_IndicaAmigo id="WebControl_IndicaAmigo1" runat="server"></uc1:WebControl_IndicaAmigo>
</form>
</body>
</html>
