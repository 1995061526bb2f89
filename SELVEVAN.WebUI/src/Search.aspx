<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Search" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<asp:Content ContentPlaceHolderID="cphMain" runat="server">
<asp:Label ID="lbl_Path" runat="server" />
<asp:DropDownList ID="ddlClassID" runat="server" />
<asp:RadioButtonList ID="ddlSort" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="1">标题</asp:ListItem>
<asp:ListItem Value="2">内容</asp:ListItem>
<asp:ListItem Value="3">日期</asp:ListItem>
</asp:RadioButtonList>
<asp:TextBox ID="tbxKeyWord" runat="server" />
<input type="submit" id="Submit1" runat="server" value="搜索" onserverclick="Submit1_ServerClick" />
<asp:Literal ID="ltl_Key" runat="server" />
<ul>
<asp:Repeater ID="rp_Article" runat="server">
<ItemTemplate><li>[<%# Eval("ClassName") %>] <a href="<%# Eval("FilePath") + xml_Folder_FileExt %>"><%# Eval("Title") %></a> <%# Eval("AddTime") %></li></ItemTemplate>
</asp:Repeater>
</ul>
<webdiyer:AspNetPager ID="Pager" runat="server" />
</asp:Content>
