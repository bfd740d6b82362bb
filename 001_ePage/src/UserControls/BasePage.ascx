<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.BasePage" %>
<table width="100%">
<tr><td colspan="2"><asp:Label id="head" runat="server"></asp:Label></td></tr>
<tr><td id="Left" runat="server" visible="false" valign="top" width="200"></td>
<td valign="top"><asp:PlaceHolder id="Center" runat="server"></asp:PlaceHolder></td></tr>
<tr><td colspan="2"><asp:Label id="foot" runat="server"></asp:Label></td></tr>
</table>
