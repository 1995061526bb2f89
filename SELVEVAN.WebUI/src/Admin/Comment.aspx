<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Comment" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>评论管理</title>
</head>
<body>
<form id="Form1" runat="server">
<asp:RadioButtonList ID="ddlSort" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="1" Selected="True">内容</asp:ListItem>
<asp:ListItem Value="2">ID</asp:ListItem>
<asp:ListItem Value="3">文章ID</asp:ListItem>
</asp:RadioButtonList>
<asp:TextBox ID="tbxKeyword" runat="server" /> <asp:Button ID="search1" runat="server" Text="搜索" />
<asp:DataGrid ID="article_list" runat="server" AutoGenerateColumns="false" DataKeyField="ID" Width="100%" CellPadding="3">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="idList" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="ID" HeaderText="ID" />
<asp:BoundColumn DataField="Title" HeaderText="文章" />
<asp:BoundColumn DataField="Name" HeaderText="昵称" />
<asp:BoundColumn DataField="Content" HeaderText="内容" />
<asp:BoundColumn DataField="IP" HeaderText="IP" />
<asp:BoundColumn DataField="AddTime" HeaderText="时间" />
<asp:BoundColumn DataField="IsPass" HeaderText="审核" />
</Columns>
</asp:DataGrid>
<asp:DropDownList ID="ddlAction" runat="server">
<asp:ListItem Value="">请选择操作</asp:ListItem>
<asp:ListItem Value="Approve">审核通过</asp:ListItem>
<asp:ListItem Value="UnApprove">取消审核</asp:ListItem>
<asp:ListItem Value="Delete">删除</asp:ListItem>
<asp:ListItem Value="Clear">删除所有未审核</asp:ListItem>
</asp:DropDownList> <asp:Button ID="btnAction" runat="server" Text="执行" />
<webdiyer:AspNetPager ID="Pager" runat="server" />
</form>
</body>
</html>
