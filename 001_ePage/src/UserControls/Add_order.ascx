<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.Add_order" %>
<%@ Register TagPrefix="uc1" TagName="Limit" Src="Limit.ascx" %>
<uc1:Limit id="Limit1" runat="server"></uc1:Limit>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" DataKeyField="OrderID" AllowPaging="True" OnItemDataBound="myDataGrid_OnItemDataBound">
<Columns>
<asp:BoundColumn DataField="CompanyName" HeaderText="公司名称"></asp:BoundColumn>
<asp:BoundColumn DataField="ProductName" HeaderText="产品名称"></asp:BoundColumn>
<asp:BoundColumn DataField="AddTime" HeaderText="时间"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="状态"><ItemTemplate><%# GetIsTrue(Convert.ToString(DataBinder.Eval(Container.DataItem,"IsTrue"))) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="操作"><ItemTemplate>
<asp:LinkButton id="LinkButton1" runat="server" CommandName="Edit" CausesValidation="False">查看</asp:LinkButton>
<asp:LinkButton id="LinkButton2" runat="server" CommandName="Delete" CausesValidation="False">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Panel id="Panel1" runat="server">
<table>
<tr><td>公司名称</td><td><input id="name" type="text" runat="server"></td></tr>
<tr><td>地址</td><td><input id="address" type="text" runat="server"></td></tr>
<tr><td>E-mail</td><td><input id="mail" type="text" runat="server"></td></tr>
<tr><td>电话</td><td><input id="tel" type="text" runat="server"></td></tr>
<tr><td>产品名称</td><td><input id="proname" type="text" runat="server"></td></tr>
<tr><td>价格</td><td><input id="price" type="text" runat="server"></td></tr>
<tr><td>订单内容</td><td><textarea id="Content" rows="5" cols="40" runat="server"></textarea></td></tr>
</table>
<asp:LinkButton id="okButton" runat="server">已处理</asp:LinkButton>
<asp:LinkButton id="noButton" runat="server">未处理</asp:LinkButton>
</asp:Panel>
