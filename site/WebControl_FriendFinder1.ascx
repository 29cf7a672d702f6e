<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_FriendFinder1.TWebUserControl1" %>
<asp:Label id="Label1" runat="server"></asp:Label>
