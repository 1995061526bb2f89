<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Announce" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>公告管理</title>
</head>
<body>
<form id="Form1" runat="server">
<div>
<asp:RadioButtonList ID="ddlSort" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="Title" Selected="True">标题</asp:ListItem>
<asp:ListItem Value="Content">内容</asp:ListItem>
</asp:RadioButtonList>
<asp:TextBox ID="key" runat="server" />
<asp:Button ID="search1" runat="server" Text="搜索" />
<a href="Announce_Add.aspx">添加公告</a>
</div>
<asp:DataGrid ID="dgd_note" runat="server" AutoGenerateColumns="false" DataKeyField="ID">
<Columns>
<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="check" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:HyperLinkColumn HeaderText="标题" DataTextField="Title" DataNavigateUrlField="ID" DataNavigateUrlFormatString="Announce_Add.aspx?mid={0}" />
<asp:BoundColumn HeaderText="作者" DataField="Author" />
<asp:BoundColumn HeaderText="审核" DataField="IsPass" />
<asp:BoundColumn HeaderText="访问" DataField="Hits" />
<asp:BoundColumn HeaderText="时间" DataField="AddTime" />
<asp:ButtonColumn HeaderText="删除" Text="删除" ButtonType="LinkButton" CommandName="del" />
</Columns>
</asp:DataGrid>
<div>
<asp:DropDownList ID="rblAction" runat="server" />
<asp:Button ID="btnAction" runat="server" Text="执行" />
</div>
<webdiyer:AspNetPager ID="Pager" runat="server" />
</form>
</body>
</html>
