<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebControl_AnunLatEsq.TWebUserControl1" %>
<%@ Register TagPrefix="cc1" Namespace="ControleMessageBox" Assembly="velleria" %>
<asp:DataGrid id="DataGridEstados" runat="server" AutoGenerateColumns="False" ShowHeader="False">
  <Columns>
    <asp:HyperLinkColumn DataTextField="unome" DataNavigateUrlField="unome" DataNavigateUrlFormatString="Default.aspx?Estado={0}"></asp:HyperLinkColumn>
    <asp:BoundColumn DataField="count"></asp:BoundColumn>
  </Columns>
</asp:DataGrid>
<asp:Label id="LabelEstado" runat="server"></asp:Label>
<asp:DataGrid id="DataGridVisualiza" runat="server" AutoGenerateColumns="False" ShowHeader="False">
  <Columns>
    <asp:HyperLinkColumn DataTextField="anun_titulo" DataNavigateUrlField="anun_cod" DataNavigateUrlFormatString="Classificados.aspx?anun_cod={0}"></asp:HyperLinkColumn>
  </Columns>
</asp:DataGrid>
<cc1:MessageBox id="MessageBox1" runat="server"></cc1:MessageBox>
