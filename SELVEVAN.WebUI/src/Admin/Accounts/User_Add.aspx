<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Accounts.User_Add" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>添加用户</title>
</head>
<body>
<form id="frm_UserAdd" runat="server">
<input type="hidden" id="edit_id" runat="server" />
<table>
<tr><td>用户名：</td><td><input type="text" id="htbx_UserName" runat="server" /><asp:RequiredFieldValidator ID="rfv_UserName" runat="server" ControlToValidate="htbx_UserName" ErrorMessage="请填写用户名" Display="None" /></td></tr>
<tr><td>密码：</td><td><input type="password" id="htbx_Password" runat="server" /><asp:RequiredFieldValidator ID="rfv_Password" runat="server" ControlToValidate="htbx_Password" ErrorMessage="请填写密码" Display="None" /></td></tr>
<tr><td>昵称：</td><td><input type="text" id="htbx_Nickname" runat="server" /><asp:RequiredFieldValidator ID="rfv_Nickname" runat="server" ControlToValidate="htbx_Nickname" ErrorMessage="请填写昵称" Display="None" /></td></tr>
<tr><td>锁定：</td><td><input type="checkbox" id="Locked" runat="server" /></td></tr>
<tr><td>管理员组：</td><td><input type="checkbox" id="Flag" runat="server" /></td></tr>
<tr><td>角色：</td><td><asp:DropDownList ID="ddl_Role" runat="server" /></td></tr>
<tr><td colspan="2"><input type="submit" id="hbtn_add" runat="server" value="添 加" /></td></tr>
</table>
<asp:ValidationSummary ID="vs_AddFunc" runat="server" ShowMessageBox="true" ShowSummary="false" />
</form>
</body>
</html>
