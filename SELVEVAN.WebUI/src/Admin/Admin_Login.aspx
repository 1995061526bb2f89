<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Admin_Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title></title>
</head>
<body>
<form id="myform" runat="server">
<table align="center">
<tr><th colspan="2">后台管理登录</th></tr>
<tr><td>用户名：</td><td><asp:TextBox ID="tbxUserName" runat="server" /></td></tr>
<tr><td>密　码：</td><td><asp:TextBox ID="tbxPassword" runat="server" TextMode="Password" /></td></tr>
<tr><td>验证码：</td><td><asp:TextBox ID="tbxPasscode" runat="server" /> <img src="../Gif.aspx" alt="验证码" /></td></tr>
<tr><td colspan="2"><input type="image" id="btnLogin" runat="server" src="../images/logo.gif" alt="登录" /></td></tr>
</table>
</form>
</body>
</html>
