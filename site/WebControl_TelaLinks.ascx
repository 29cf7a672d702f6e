<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_Links.TWebUserControl1" %>
<asp:LinkButton id="LinkButton1" runat="server">Como funciona</asp:LinkButton>
<asp:LinkButton id="LinkButton2" runat="server">Contato</asp:LinkButton>
<asp:LinkButton id="LinkButton4" runat="server">Termo e política de uso</asp:LinkButton>
