<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.ListLink" %>
<b>友情链接</b>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns>
<asp:TemplateColumn><ItemTemplate><%# Getlink(Convert.ToString(DataBinder.Eval(Container.DataItem,"Title")),Convert.ToString(DataBinder.Eval(Container.DataItem,"Content"))) %></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
