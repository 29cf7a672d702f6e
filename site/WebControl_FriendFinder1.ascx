<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_FriendFinder1.TWebUserControl1" %>
<%-- Plain stand-in markup for the partner's ad banner. --%>
<asp:Label id="Label1" runat="server"></asp:Label>
