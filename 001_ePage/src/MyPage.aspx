<%@ Page Language="c#" AutoEventWireup="false" Inherits="ePage.MyPage" %>
<html>
<head><title><%= SiteName %></title>
<link rel="stylesheet" type="text/css" href="Skin/<%= Skin %>.css"></head>
<body background="<%= BG %>">
<form id="Form1" method="post" runat="server">
<h1><%= SiteName %></h1>
<h2><%= EnglishName %></h2>
<a href="MyPage.aspx?mid=0">公司简介</a> | <a href="MyPage.aspx?mid=1">产品展示</a> | <a href="MyPage.aspx?mid=2">留言本</a> |
<a href="MyPage.aspx?mid=3">在线订单</a> | <a href="MyPage.aspx?mid=5">友情链接</a>
<hr>
<asp:PlaceHolder id="PlaceHolder1" runat="server"></asp:PlaceHolder>
<hr>
<%= CopyRight %><br>
<%= Address %> <%= Telephone %> <%= EMail %>
</form>
</body>
</html>
