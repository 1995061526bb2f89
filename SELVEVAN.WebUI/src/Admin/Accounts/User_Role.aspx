<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Accounts.User_Role" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>用户角色</title>
</head>
<body>
<form id="frm_UserRole" runat="server">
用户：<asp:Label ID="lbl_UserName" runat="server" />
<br />
<asp:ListBox ID="ddl_Role" runat="server" SelectionMode="Multiple" Rows="8" />
<asp:Button ID="btn_RoleAdd" runat="server" Text="添加角色" OnClick="btn_RoleAdd_Click" />
<asp:DataGrid ID="dgd_UserRole" runat="server" AutoGenerateColumns="false" DataKeyField="PKID" Width="100%">
<Columns>
<asp:BoundColumn DataField="Name" HeaderText="角色" />
<asp:TemplateColumn HeaderText="操作">
<ItemTemplate>
<asp:ImageButton ID="btnEdit" runat="server" CommandName="Edit" ImageUrl="~/images/logo.gif" AlternateText="编辑" />
<asp:ImageButton ID="btnDel" runat="server" CommandName="Delete" ImageUrl="~/images/logo.gif" AlternateText="删除" />
</ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
