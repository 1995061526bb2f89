<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Article_SearchForm" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>文章搜索</title>
</head>
<body>
<form id="form1" runat="server">
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>栏目</td><td><asp:DropDownList ID="ddlClassID" runat="server" /></td></tr>
<tr><td>搜索</td><td><asp:RadioButtonList ID="ddlSort" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="KeyWords">关键字</asp:ListItem>
<asp:ListItem Value="Title" Selected="True">标题</asp:ListItem>
<asp:ListItem Value="Intro">简介</asp:ListItem>
<asp:ListItem Value="Content">内容</asp:ListItem>
<asp:ListItem Value="Source">来源</asp:ListItem>
<asp:ListItem Value="Author">作者</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="tbxKeyWord" runat="server" /></td></tr>
<tr><td colspan="2"><input type="submit" id="Submit1" runat="server" value="搜索" onserverclick="Submit1_ServerClick" /></td></tr>
</table>
</form>
</body>
</html>
