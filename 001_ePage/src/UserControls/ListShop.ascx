<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.ListShop" %>
<asp:DataList id="MyList" runat="server" RepeatColumns="4" RepeatDirection="Horizontal">
<ItemTemplate><a href='MyPage.aspx?mid=31&amp;id=<%# DataBinder.Eval(Container.DataItem,"id") %>'><img src='Images/img2/<%# DataBinder.Eval(Container.DataItem,"img2") %>' border=0><br><%# DataBinder.Eval(Container.DataItem,"ProductName") %></a><br><%# DataBinder.Eval(Container.DataItem,"Price") %></ItemTemplate>
</asp:DataList>
