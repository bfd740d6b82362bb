<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.Top" %>
<asp:DataList id="DataList1" runat="server" RepeatDirection="Horizontal">
<ItemTemplate><a href='Index.aspx?TabID=<%# DataBinder.Eval(Container.DataItem,"TabID") %>&amp;p=<%# DataBinder.Eval(Container.DataItem,"Type") %>'><%# DataBinder.Eval(Container.DataItem,"TabName") %></a></ItemTemplate>
</asp:DataList>
