<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.Admin_Link" %>
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="~/Index.aspx" Target="_top">网站首页</asp:HyperLink>
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="~/Admin/Main.aspx" Target="_top">管理首页</asp:HyperLink>
