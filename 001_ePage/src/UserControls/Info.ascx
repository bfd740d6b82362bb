<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.Info" %>
<asp:Label id="gsjx" runat="server"></asp:Label>
