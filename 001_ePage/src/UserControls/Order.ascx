<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.Order" %>
<table>
<tr><td>公司名称</td><td><input id="name" type="text" runat="server">
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="name" ErrorMessage="请填写公司名称"></asp:RequiredFieldValidator></td></tr>
<tr><td>地址</td><td><input id="address" type="text" runat="server">
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="address" ErrorMessage="请填写地址"></asp:RequiredFieldValidator></td></tr>
<tr><td>E-mail</td><td><input id="mail" type="text" runat="server">
<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="mail" ErrorMessage="请填写E-mail"></asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="mail" ErrorMessage="E-mail格式不正确" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"></asp:RegularExpressionValidator></td></tr>
<tr><td>电话</td><td><input id="tel" type="text" runat="server">
<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="tel" ErrorMessage="请填写电话"></asp:RequiredFieldValidator></td></tr>
<tr><td>产品名称</td><td><input id="proname" type="text" runat="server">
<asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="proname" ErrorMessage="请填写产品名称"></asp:RequiredFieldValidator></td></tr>
<tr><td>价格</td><td><input id="price" type="text" runat="server"></td></tr>
<tr><td>订单内容</td><td><textarea id="Content" rows="5" cols="40" runat="server"></textarea></td></tr>
<tr><td></td><td><input id="Submit1" type="submit" value="提交" runat="server"> <input id="Reset1" type="reset" value="重写" runat="server"></td></tr>
</table>
<asp:Label id="meg" runat="server" ForeColor="Red"></asp:Label>
