<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.ListFile" %>
<%@ Register TagPrefix="cc1" Namespace="WebControlForCalderia" Assembly="WebControlForCalderia" %>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" ShowHeader="False" Width="100%">
<Columns>
<asp:TemplateColumn><ItemTemplate><%# Getlink(Convert.ToString(DataBinder.Eval(Container.DataItem,"Title")),Convert.ToString(DataBinder.Eval(Container.DataItem,"id"))) %></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="FileSize" DataFormatString="{0}KB"></asp:BoundColumn>
<asp:BoundColumn DataField="AddTime"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
<cc1:AspNetPager id="AspNetPager1" runat="server"></cc1:AspNetPager>
