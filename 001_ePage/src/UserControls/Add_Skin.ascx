<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.Add_Skin" %>
<%@ Register TagPrefix="uc1" TagName="Limit" Src="Limit.ascx" %>
<uc1:Limit id="Limit1" runat="server"></uc1:Limit>
<asp:Label id="MySkin" runat="server"></asp:Label><br>
风格：<select id="Select1" runat="server"></select><br>
背景：<asp:TextBox id="BG" runat="server"></asp:TextBox><br>
<asp:LinkButton id="LinkButton1" runat="server">保存</asp:LinkButton>
