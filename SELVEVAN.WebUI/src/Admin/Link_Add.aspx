<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Link_Add" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>友情链接</title>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>名称：</td><td><input type="text" id="txtName" runat="server" /></td></tr>
<tr><td>地址：</td><td><input type="text" id="txtUrl" runat="server" /></td></tr>
<tr><td>LOGO：</td><td><input type="text" id="txtLogo" runat="server" /></td></tr>
<tr><td>类型：</td><td><asp:RadioButtonList ID="rblLinkType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="1" Text="文字链接" Selected="True" />
<asp:ListItem Value="2" Text="LOGO链接" />
</asp:RadioButtonList></td></tr>
<tr><td>审核：</td><td><input type="checkbox" id="chkIsPass" runat="server" /></td></tr>
<tr><td></td><td><input type="submit" id="hbtn_add" runat="server" value="添加" /></td></tr>
</table>
</form>
</body>
</html>
