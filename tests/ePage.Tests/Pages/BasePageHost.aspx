<%@ Page Language="C#" %>
<%@ Register TagPrefix="uc1" TagName="BasePage" Src="~/UserControls/BasePage.ascx" %>
<html><body><form runat="server"><uc1:BasePage id="BasePage1" runat="server"></uc1:BasePage></form></body></html>
