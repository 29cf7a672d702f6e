<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_Ms.TWebUserControl1" %>
<%-- Plain stand-in markup for the partner's ad banner. --%>
<asp:Label id="Label1" runat="server"></asp:Label>
