<%@ Page Language="c#" AutoEventWireup="false" Inherits="ePage.Admin.AddInfo" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Limit" Src="~/UserControls/Limit.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Admin_Link" Src="~/UserControls/Admin_Link.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<html>
<head><title>单页信息</title></head>
<body>
<uc1:Limit id="Limit1" runat="server"></uc1:Limit>
<form id="Form1" method="post" runat="server">
<uc1:Admin_Link id="Admin_Link1" runat="server"></uc1:Admin_Link>
<h3>单页信息</h3>
<FTB:FreeTextBox id="FreeTextBox1" runat="server"></FTB:FreeTextBox>
<br><asp:LinkButton id="LinkButton1" runat="server">保存</asp:LinkButton>
</form>
</body>
</html>
