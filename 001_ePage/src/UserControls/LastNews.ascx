<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.LastNews" %>
<b>最新新闻</b>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns>
<asp:TemplateColumn><ItemTemplate><%# Getlink(Convert.ToString(DataBinder.Eval(Container.DataItem,"Title")),Convert.ToString(DataBinder.Eval(Container.DataItem,"id"))) %></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
