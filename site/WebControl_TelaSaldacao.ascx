<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_Saldacao.TWebUserControl1" %>
<%@ Register TagPrefix="cc1" Namespace="ControleMessageBox" Assembly="velleria" %>
<asp:Label id="Label1" runat="server"></asp:Label><br>
<asp:Label id="Label2" runat="server"></asp:Label><br>
<asp:LinkButton id="LinkButton1" runat="server"></asp:LinkButton>
<cc1:MessageBox id="MessageBox1" runat="server"></cc1:MessageBox>
