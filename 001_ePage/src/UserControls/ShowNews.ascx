<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.ShowNews" %>
<h3><asp:Label id="titleInfo" runat="server"></asp:Label></h3>
<asp:Label id="info" runat="server"></asp:Label>
<hr>
<asp:Label id="textConText" runat="server"></asp:Label>
<hr>
<asp:LinkButton id="LinkButton1" runat="server">返回</asp:LinkButton>
