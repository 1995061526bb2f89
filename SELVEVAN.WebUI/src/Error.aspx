<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Error" %>
<asp:Content ContentPlaceHolderID="cphMain" runat="server">
<div class="error">对不起，页面出错了。<a href="/">返回首页</a></div>
</asp:Content>
