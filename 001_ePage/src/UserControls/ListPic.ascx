<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.ListPic" %>
<%@ Register TagPrefix="cc1" Namespace="WebControlForCalderia" Assembly="WebControlForCalderia" %>
<asp:DataList id="MyList" runat="server" RepeatColumns="4" RepeatDirection="Horizontal">
<ItemTemplate><a href='Index.aspx?p=ShowPic&amp;Bimg=<%# DataBinder.Eval(Container.DataItem,"Bimg") %>&amp;TabID=<%# DataBinder.Eval(Container.DataItem,"TabID") %>'><img src='Images/img2/<%# DataBinder.Eval(Container.DataItem,"Simg") %>' border=0></a><br><%# DataBinder.Eval(Container.DataItem,"Title") %></ItemTemplate>
</asp:DataList>
<cc1:AspNetPager id="AspNetPager1" runat="server"></cc1:AspNetPager>
