<%@ Application Inherits="ePage.Global" %>
