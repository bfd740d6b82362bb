<%@ Page Language="c#" AutoEventWireup="false" Inherits="ePage.Admin.AddFile" %>
<%@ Register TagPrefix="uc1" TagName="Limit" Src="~/UserControls/Limit.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Admin_Link" Src="~/UserControls/Admin_Link.ascx" %>
<%@ Register TagPrefix="cc1" Namespace="WebControlForCalderia" Assembly="WebControlForCalderia" %>
<html>
<head><title>文件管理</title></head>
<body>
<uc1:Limit id="Limit1" runat="server"></uc1:Limit>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<uc1:Admin_Link id="Admin_Link1" runat="server"></uc1:Admin_Link>
<h3>文件管理</h3>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" DataKeyField="id" AllowPaging="True" OnItemDataBound="myDataGrid_OnItemDataBound">
<Columns>
<asp:BoundColumn DataField="Title" HeaderText="标题"></asp:BoundColumn>
<asp:BoundColumn DataField="Name" HeaderText="名称"></asp:BoundColumn>
<asp:BoundColumn DataField="FileSize" HeaderText="大小(KB)"></asp:BoundColumn>
<asp:BoundColumn DataField="AddTime" HeaderText="时间"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="操作"><ItemTemplate>
<asp:LinkButton id="LinkButton1" runat="server" CommandName="Edit" CausesValidation="False">编辑</asp:LinkButton>
<asp:LinkButton id="LinkButton2" runat="server" CommandName="Delete" CausesValidation="False">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<table>
<tr><td>标题</td><td><input id="Title" type="text" runat="server"> <asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Title" ErrorMessage="请填写标题"></asp:RequiredFieldValidator></td></tr>
<tr><td>名称</td><td><input id="Name" type="text" runat="server"> <asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="Name" ErrorMessage="请填写名称"></asp:RequiredFieldValidator></td></tr>
<tr><td>说明</td><td><textarea id="Content" rows="5" cols="40" runat="server"></textarea> <asp:RequiredFieldValidator id="Requiredfieldvalidator4" runat="server" ControlToValidate="Content" ErrorMessage="请填写说明"></asp:RequiredFieldValidator></td></tr>
<tr><td>文件</td><td><cc1:AspNetUploadFile id="AspNetUploadFile1" runat="server"></cc1:AspNetUploadFile></td></tr>
<tr><td></td><td><asp:LinkButton id="okButton" runat="server">提交</asp:LinkButton></td></tr>
</table>
</form>
</body>
</html>
