<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Link" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<asp:Content ContentPlaceHolderID="cphMain" runat="server">
<ul class="link">
<asp:Repeater ID="Dgd_friendlink" runat="server">
<ItemTemplate><li><a href="<%# Eval("Url") %>" target="_blank"><asp:Image runat="server" ImageUrl='<%# GetLogo((int)Eval("LinkType"), (string)Eval("Logo")) %>' Visible='<%# GetLogo((int)Eval("LinkType"), (string)Eval("Logo")) != "" %>' AlternateText='<%# Eval("Name") %>' /><%# Eval("Name") %></a></li></ItemTemplate>
</asp:Repeater>
</ul>
<webdiyer:AspNetPager ID="Pager" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Content>
