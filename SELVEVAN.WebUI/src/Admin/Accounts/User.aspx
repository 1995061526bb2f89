<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Accounts.User" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>用户管理</title>
</head>
<body>
<form id="frm_User" runat="server">
用户名：<asp:TextBox ID="key" runat="server" />
<asp:Button ID="btn_Search" runat="server" Text="搜索" OnClick="btn_Search_Click" />
<a href="User_Add.aspx">添加用户</a>
<asp:DataGrid ID="dgd_User" runat="server" AutoGenerateColumns="false" DataKeyField="UserID" Width="100%" OnDeleteCommand="DataGrid_delete" OnItemCreated="DataGrid_ItemCreated">
<Columns>
<asp:BoundColumn DataField="UserID" HeaderText="ID" />
<asp:BoundColumn DataField="UserName" HeaderText="用户名" />
<asp:BoundColumn DataField="Nickname" HeaderText="昵称" />
<asp:BoundColumn DataField="RoleName" HeaderText="角色" />
<asp:BoundColumn DataField="Locked" HeaderText="锁定" />
<asp:BoundColumn DataField="Flag" HeaderText="管理员组" />
<asp:BoundColumn DataField="Logins" HeaderText="登录次数" />
<asp:BoundColumn DataField="Last_LoginIP" HeaderText="最后登录IP" />
<asp:BoundColumn DataField="Last_LoginTime" HeaderText="最后登录时间" />
<asp:HyperLinkColumn DataNavigateUrlField="UserID" DataNavigateUrlFormatString="User_Add.aspx?ID={0}" Text="修改" />
<asp:HyperLinkColumn DataNavigateUrlField="UserID" DataNavigateUrlFormatString="User_Role.aspx?uid={0}" Text="角色" />
<asp:ButtonColumn CommandName="Delete" Text="删除" />
</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager ID="Pager" runat="server" />
</form>
</body>
</html>
