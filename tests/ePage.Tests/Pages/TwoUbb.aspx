<%@ Page Language="C#" %>
<%@ Register TagPrefix="cc1" Namespace="WebControlForCalderia" Assembly="WebControlForCalderia" %>
<html><body><form runat="server">
<cc1:AspNetUBB id="Ubb1" runat="server" Width="300px"></cc1:AspNetUBB>
<cc1:AspNetUBB id="Ubb2" runat="server" Width="400px"></cc1:AspNetUBB>
</form></body></html>
