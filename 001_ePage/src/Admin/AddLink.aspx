<%@ Page Language="c#" AutoEventWireup="false" Inherits="ePage.Admin.AddLink" %>
<%@ Register TagPrefix="uc1" TagName="Limit" Src="~/UserControls/Limit.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Admin_Link" Src="~/UserControls/Admin_Link.ascx" %>
<html>
<head><title><%= Server.HtmlEncode(Request.QueryString["title"]) %></title></head>
<body>
<uc1:Limit id="Limit1" runat="server"></uc1:Limit>
<form id="Form1" method="post" runat="server">
<uc1:Admin_Link id="Admin_Link1" runat="server"></uc1:Admin_Link>
<h3><%= Server.HtmlEncode(Request.QueryString["title"]) %></h3>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" DataKeyField="id" AllowPaging="True" OnItemDataBound="myDataGrid_OnItemDataBound">
<Columns>
<asp:BoundColumn DataField="Title" HeaderText="标题"></asp:BoundColumn>
<asp:BoundColumn DataField="Content" HeaderText="内容"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="操作"><ItemTemplate>
<asp:LinkButton id="LinkButton1" runat="server" CommandName="Edit" CausesValidation="False">编辑</asp:LinkButton>
<asp:LinkButton id="LinkButton2" runat="server" CommandName="Delete" CausesValidation="False">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<table>
<tr><td>标题</td><td><input id="t1" type="text" runat="server"> <asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="t1" ErrorMessage="请填写标题"></asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="t1" ErrorMessage="标题不能超过50字" ValidationExpression=".{1,50}"></asp:RegularExpressionValidator></td></tr>
<tr><td>内容</td><td><input id="Content" type="text" runat="server"> <asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="Content" ErrorMessage="请填写内容"></asp:RequiredFieldValidator></td></tr>
<tr><td></td><td><asp:LinkButton id="okButton" runat="server">提交</asp:LinkButton></td></tr>
</table>
</form>
</body>
</html>
