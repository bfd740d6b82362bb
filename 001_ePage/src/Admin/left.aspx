<%@ Page Language="c#" AutoEventWireup="false" Inherits="ePage.Admin.left" %>
<%@ Register TagPrefix="uc1" TagName="Limit" Src="~/UserControls/Limit.ascx" %>
<html>
<head><title>菜单</title></head>
<body>
<uc1:Limit id="Limit1" runat="server"></uc1:Limit>
<a href="AddTab.aspx" target="main">栏目管理</a><br>
<a href="AddLink.aspx?title=友情链接" target="main">友情链接</a><br>
<a href="AddLink.aspx?title=head" target="main">页头</a><br>
<a href="AddLink.aspx?title=Foot" target="main">页脚</a><br>
<a href="SelectStyle.aspx" target="main">页面样式</a><br>
<a href="../Index.aspx?p=Add_order" target="main">订单管理</a><br>
<a href="../Index.aspx?p=Add_Skin" target="main">皮肤设置</a><br>
<a href="AddCls.aspx" target="main">分类管理</a><br>
<a href="../Index.aspx" target="_top">网站首页</a>
</body>
</html>
