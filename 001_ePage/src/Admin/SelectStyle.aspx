<%@ Page Language="c#" AutoEventWireup="false" Inherits="ePage.Admin.SelectStyle" %>
<%@ Register TagPrefix="uc1" TagName="Limit" Src="~/UserControls/Limit.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Admin_Link" Src="~/UserControls/Admin_Link.ascx" %>
<html>
<head><title>页面样式</title></head>
<body>
<uc1:Limit id="Limit1" runat="server"></uc1:Limit>
<form id="Form1" method="post" runat="server">
<uc1:Admin_Link id="Admin_Link1" runat="server"></uc1:Admin_Link>
<h3>页面样式</h3>
<select id="Select1" runat="server">
<option value="Style/Index.txt">标准样式</option>
<option value="Style/BasePage.txt">BasePage样式</option>
</select>
<asp:LinkButton id="okButton" runat="server">应用</asp:LinkButton>
</form>
</body>
</html>
