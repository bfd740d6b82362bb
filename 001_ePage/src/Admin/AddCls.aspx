<%@ Page Language="c#" AutoEventWireup="false" Inherits="ePage.Admin.AddCls" %>
<%@ Register TagPrefix="uc1" TagName="Limit" Src="~/UserControls/Limit.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Admin_Link" Src="~/UserControls/Admin_Link.ascx" %>
<html>
<head><title>分类管理</title></head>
<body>
<uc1:Limit id="Limit1" runat="server"></uc1:Limit>
<form id="Form1" method="post" runat="server">
<uc1:Admin_Link id="Admin_Link1" runat="server"></uc1:Admin_Link>
<h3>分类管理</h3>
</form>
</body>
</html>
