<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.LastPic" %>
<b>最新图片</b>
<asp:DataList id="MyList" runat="server" RepeatColumns="2" RepeatDirection="Horizontal">
<ItemTemplate><a href='Index.aspx?p=ShowPic&amp;Bimg=<%# DataBinder.Eval(Container.DataItem,"Bimg") %>&amp;TabID=<%# DataBinder.Eval(Container.DataItem,"TabID") %>'><img src='Images/img2/<%# DataBinder.Eval(Container.DataItem,"Simg") %>' border=0></a><br><%# DataBinder.Eval(Container.DataItem,"Title") %></ItemTemplate>
</asp:DataList>
