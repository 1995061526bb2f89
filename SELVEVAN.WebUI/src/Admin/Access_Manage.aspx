<%@ Page Language="C#" AutoEventWireup="false" Inherits="SELVEVAN.WebUI.Admin.Access" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>数据库管理</title>
</head>
<body>
<form id="Form1" runat="server">
<table border="1" cellpadding="3" cellspacing="0">
<tr><th colspan="2">备份数据库</th></tr>
<tr><td>数据库</td><td><input type="text" id="txtDB" runat="server" /></td></tr>
<tr><td>备份目录</td><td><input type="text" id="txtBKFolder" runat="server" /></td></tr>
<tr><td>备份文件名</td><td><input type="text" id="txtBKName" runat="server" /></td></tr>
<tr><td colspan="2"><input type="submit" id="btnBackup" runat="server" value="备份" /> <input type="submit" id="btnRename" runat="server" value="重命名" /></td></tr>
<tr><th colspan="2">压缩数据库</th></tr>
<tr><td>数据库</td><td><input type="text" id="txtCompressPath" runat="server" /></td></tr>
<tr><td colspan="2"><input type="submit" id="btnCompress" runat="server" value="压缩" /> <asp:Button ID="btnDown" runat="server" Text="压缩并下载" /></td></tr>
<tr><th colspan="2">还原数据库</th></tr>
<tr><td>备份文件</td><td><input type="text" id="txtRestorePath" runat="server" /></td></tr>
<tr><td>目标数据库</td><td><input type="text" id="txtDestPath" runat="server" /></td></tr>
<tr><td colspan="2"><input type="submit" id="btnRestore" runat="server" value="还原" /></td></tr>
</table>
</form>
</body>
</html>
