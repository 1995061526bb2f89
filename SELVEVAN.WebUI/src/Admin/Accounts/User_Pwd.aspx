<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Accounts.User_Pwd" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>修改密码</title>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>旧密码：</td><td><asp:TextBox ID="tbx_Password" runat="server" TextMode="Password" /></td></tr>
<tr><td>新密码：</td><td><asp:TextBox ID="tbx_Password1" runat="server" TextMode="Password" /></td></tr>
<tr><td>确认新密码：</td><td><asp:TextBox ID="tbx_Password2" runat="server" TextMode="Password" /></td></tr>
<tr><td colspan="2"><input type="submit" id="btn_Password" runat="server" value="修 改" /></td></tr>
</table>
</form>
</body>
</html>
