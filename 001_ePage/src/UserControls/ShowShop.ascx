<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.ShowShop" %>
<h3><asp:Label id="ProductName" runat="server"></asp:Label></h3>
价格：<asp:Label id="Price" runat="server"></asp:Label><br>
<asp:Image id="Image1" runat="server"></asp:Image>
<hr>
<asp:Label id="Content" runat="server"></asp:Label>
<hr>
<a href="MyPage.aspx?mid=3">订购</a>
