<%@ Page Language="c#" AutoEventWireup="false" Inherits="ePage.Admin.admin_main" %>
<%@ Register TagPrefix="uc1" TagName="Limit" Src="~/UserControls/Limit.ascx" %>
<html>
<head><title>后台管理</title></head>
<uc1:Limit id="Limit1" runat="server"></uc1:Limit>
<frameset cols="180,*">
<frame name="left" src="left.aspx">
<frame name="main" src="AddTab.aspx">
</frameset>
</html>
