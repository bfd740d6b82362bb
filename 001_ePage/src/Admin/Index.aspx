<%@ Page Language="c#" AutoEventWireup="false" Inherits="ePage.Admin.Index" %>
<html>
<head><title>后台登录</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>后台登录</h3>
<table>
<tr><td>用户名</td><td><asp:TextBox id="t1" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="t1" ErrorMessage="请填写用户名"></asp:RequiredFieldValidator></td></tr>
<tr><td>密码</td><td><asp:TextBox id="t2" runat="server" TextMode="Password"></asp:TextBox>
<asp:RequiredFieldValidator id="Requiredfieldvalidator4" runat="server" ControlToValidate="t2" ErrorMessage="请填写密码"></asp:RequiredFieldValidator></td></tr>
<tr><td>认证码</td><td><asp:TextBox id="compcn" runat="server"></asp:TextBox> <asp:Label id="Card" runat="server"></asp:Label></td></tr>
<tr><td></td><td><input id="Submit1" type="submit" value="登录" runat="server"></td></tr>
</table>
</form>
</body>
</html>
