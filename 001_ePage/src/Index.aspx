<%@ Page Language="c#" AutoEventWireup="false" Inherits="ePage.Index" %>
<%@ Register TagPrefix="uc1" TagName="Top" Src="UserControls/Top.ascx" %>
<html>
<head><title>ePage</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Top id="Top1" runat="server"></uc1:Top>
<table width="100%">
<tr><td colspan="2"><asp:Label id="head" runat="server"></asp:Label></td></tr>
<tr><td id="Left" runat="server" visible="false" valign="top" width="200"></td>
<td valign="top"><asp:PlaceHolder id="Center" runat="server"></asp:PlaceHolder></td></tr>
<tr><td colspan="2"><asp:Label id="foot" runat="server"></asp:Label></td></tr>
</table>
</form>
</body>
</html>
