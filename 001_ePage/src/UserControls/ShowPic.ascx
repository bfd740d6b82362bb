<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.ShowPic" %>
<asp:Image id="Image1" runat="server"></asp:Image>
<br>
<asp:LinkButton id="LinkButton1" runat="server">返回</asp:LinkButton>
