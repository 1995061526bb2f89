<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="SELVEVAN.WebUI.Admin.Announce_Add" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head id="HEAD1" runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>公告</title>
</head>
<body>
<form id="frm_Note_Add" runat="server">
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>标题</td><td><asp:TextBox ID="tbxTitle" runat="server" /></td></tr>
<tr><td>内容</td><td><FCKeditorV2:FCKeditor ID="tbxContent" runat="server" /></td></tr>
<tr><td>时间</td><td><asp:TextBox ID="tbxAddTime" runat="server" /></td></tr>
<tr><td></td><td><asp:CheckBox ID="chkIsPass" runat="server" Text="审核" /> <asp:CheckBox ID="chkMake" runat="server" Text="生成静态页" /></td></tr>
<tr><td></td><td><input type="submit" id="btn_add" runat="server" value="提交" /></td></tr>
</table>
</form>
</body>
</html>
