<%@ Page Language="c#" AutoEventWireup="false" Inherits="ePage.Admin.AddTab" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Limit" Src="~/UserControls/Limit.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Admin_Link" Src="~/UserControls/Admin_Link.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<html>
<head><title>栏目管理</title></head>
<body>
<uc1:Limit id="Limit1" runat="server"></uc1:Limit>
<form id="Form1" method="post" runat="server">
<uc1:Admin_Link id="Admin_Link1" runat="server"></uc1:Admin_Link>
<h3>栏目管理</h3>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" DataKeyField="TabID" OnItemDataBound="myDataGrid_OnItemDataBound">
<Columns>
<asp:BoundColumn DataField="TabName" HeaderText="栏目名称"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="模块"><ItemTemplate><%# GetCls(Convert.ToString(DataBinder.Eval(Container.DataItem,"Type"))) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="内容"><ItemTemplate><%# GetLink(Convert.ToString(DataBinder.Eval(Container.DataItem,"TabID")),Convert.ToString(DataBinder.Eval(Container.DataItem,"Type"))) %></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="Sort" HeaderText="排序"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="操作"><ItemTemplate>
<asp:LinkButton id="LinkButton1" runat="server" CommandName="Edit" CausesValidation="False">编辑</asp:LinkButton>
<asp:LinkButton id="LinkButton2" runat="server" CommandName="Delete" CausesValidation="False">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<table>
<tr><td>栏目名称</td><td><input id="t1" type="text" runat="server"> <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="t1" ErrorMessage="请填写栏目名称"></asp:RequiredFieldValidator></td></tr>
<tr><td>排序</td><td><input id="Sort" type="text" runat="server"> <asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Sort" ErrorMessage="请填写排序"></asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="Sort" ErrorMessage="排序须为数字" ValidationExpression="-?\d+"></asp:RegularExpressionValidator></td></tr>
<tr><td>模块</td><td><asp:RadioButtonList id="RadioButtonList1" runat="server" RepeatDirection="Horizontal"></asp:RadioButtonList>
<asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="RadioButtonList1" ErrorMessage="请选择模块" EnableClientScript="False"></asp:RequiredFieldValidator> <asp:HyperLink id="EditCsl" runat="server" NavigateUrl="AddCls.aspx">分类管理</asp:HyperLink></td></tr>
<tr><td>左边栏</td><td><asp:CheckBoxList id="Left" runat="server" RepeatDirection="Horizontal"></asp:CheckBoxList></td></tr>
<tr><td>页头</td><td><FTB:FreeTextBox id="top" runat="server"></FTB:FreeTextBox></td></tr>
<tr><td>页脚</td><td><FTB:FreeTextBox id="foot" runat="server"></FTB:FreeTextBox></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="提交"></asp:Button>
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="~/Images/system/null.gif" CausesValidation="False"></asp:ImageButton></td></tr>
</table>
</form>
</body>
</html>
