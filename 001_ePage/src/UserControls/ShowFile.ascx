<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.ShowFile" %>
<h3><asp:Label id="Title" runat="server"></asp:Label></h3>
发布时间：<asp:Label id="AddTime" runat="server"></asp:Label>
下载次数：<asp:Label id="ReadSum" runat="server"></asp:Label>
文件大小：<asp:Label id="FileSize" runat="server"></asp:Label>
<hr>
<asp:Label id="Content" runat="server"></asp:Label>
<hr>
<asp:LinkButton id="DownLoad" runat="server">下载</asp:LinkButton>
<asp:LinkButton id="LinkButton1" runat="server">返回</asp:LinkButton>
