<%@ Control Language="c#" AutoEventWireup="false" Inherits="ePage.UserControls.Limit" %>
