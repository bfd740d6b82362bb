<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.GBook" %>
<%@ Register TagPrefix="cc1" Namespace="WebControlForCalderia" Assembly="WebControlForCalderia" %>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" ShowHeader="False" DataKeyField="id" Width="100%">
<Columns>
<asp:TemplateColumn><ItemTemplate>
<b><%# DataBinder.Eval(Container.DataItem,"UserName") %></b> <%# DataBinder.Eval(Container.DataItem,"AddTime") %>
<%# GetMail(Convert.ToString(DataBinder.Eval(Container.DataItem,"email"))) %><%# GetTel(Convert.ToString(DataBinder.Eval(Container.DataItem,"tel"))) %><br>
<%# GetText(Convert.ToString(DataBinder.Eval(Container.DataItem,"Content"))) %><br>
<%# GetReText(Convert.ToString(DataBinder.Eval(Container.DataItem,"RePly")),Convert.ToString(DataBinder.Eval(Container.DataItem,"ReTime"))) %>
<asp:Panel runat="server" Visible="<%# chLevel() %>">
<asp:TextBox id="myedit" runat="server" TextMode="MultiLine" Visible="False"></asp:TextBox>
<asp:LinkButton id="edit" runat="server" CommandName="Edit" CausesValidation="False">回复</asp:LinkButton>
<asp:LinkButton id="del" runat="server" CommandName="del" CausesValidation="False">删除</asp:LinkButton>
</asp:Panel>
</ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<cc1:AspNetPager id="AspNetPager1" runat="server"></cc1:AspNetPager>
<table>
<tr><td>姓名</td><td><asp:TextBox id="name" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="name" ErrorMessage="请填写姓名"></asp:RequiredFieldValidator></td></tr>
<tr><td>E-mail</td><td><asp:TextBox id="email" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="Requiredfieldvalidator2" runat="server" ControlToValidate="email" ErrorMessage="请填写E-mail"></asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="email" ErrorMessage="E-mail格式不正确" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"></asp:RegularExpressionValidator></td></tr>
<tr><td>电话</td><td><asp:TextBox id="tel" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="tel" ErrorMessage="请填写电话"></asp:RequiredFieldValidator></td></tr>
<tr><td>内容</td><td><asp:TextBox id="content" runat="server" TextMode="MultiLine" Rows="5" Columns="40"></asp:TextBox>
<asp:RequiredFieldValidator id="Requiredfieldvalidator4" runat="server" ControlToValidate="content" ErrorMessage="请填写内容"></asp:RequiredFieldValidator></td></tr>
<tr><td></td><td><input id="Submit1" type="submit" value="提交" runat="server"> <input id="Reset1" type="reset" value="重写" runat="server"></td></tr>
</table>
