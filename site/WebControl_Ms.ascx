<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_Ms.TWebUserControl1" %>
<asp:Label id="Label1" runat="server"></asp:Label>
