<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Frame_DeskTop" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title></title>
</head>
<body>
<form id="Form1" runat="server">
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>当前用户</td><td><asp:Label ID="lbl_User" runat="server" /></td></tr>
<tr><td>服务器名</td><td><asp:Label ID="servername" runat="server" /></td></tr>
<tr><td>操作系统</td><td><asp:Label ID="serverms" runat="server" /></td></tr>
<tr><td>服务器IP</td><td><asp:Label ID="serverip" runat="server" /></td></tr>
<tr><td>域名</td><td><asp:Label ID="server_name" runat="server" /></td></tr>
<tr><td>Web服务器</td><td><asp:Label ID="serversoft" runat="server" /></td></tr>
<tr><td>.NET版本</td><td><asp:Label ID="servernet" runat="server" /></td></tr>
<tr><td>HTTPS</td><td><asp:Label ID="serverhttps" runat="server" /></td></tr>
<tr><td>端口</td><td><asp:Label ID="serverport" runat="server" /></td></tr>
<tr><td>脚本超时</td><td><asp:Label ID="serverout" runat="server" /></td></tr>
<tr><td>服务器时间</td><td><asp:Label ID="servertime" runat="server" /></td></tr>
<tr><td>时区</td><td><asp:Label ID="serverarea" runat="server" /></td></tr>
<tr><td>占用内存</td><td><asp:Label ID="aspnetn" runat="server" /></td></tr>
<tr><td>CPU时间</td><td><asp:Label ID="aspnetcpu" runat="server" /></td></tr>
<tr><td>开机时间</td><td><asp:Label ID="serverstart" runat="server" /></td></tr>
<tr><td>进程启动时间</td><td><asp:Label ID="prstart" runat="server" /></td></tr>
<tr><td>CPU数量</td><td><asp:Label ID="cpuc" runat="server" /></td></tr>
<tr><td>CPU类型</td><td><asp:Label ID="cputype" runat="server" /></td></tr>
<tr><td>Access组件</td><td><asp:Label ID="serveraccess" runat="server" /></td></tr>
<tr><td>FSO组件</td><td><asp:Label ID="serverfso" runat="server" /></td></tr>
<tr><td>JMail组件</td><td><asp:Label ID="jmail" runat="server" /></td></tr>
<tr><td>本文件路径</td><td><asp:Label ID="serverppath" runat="server" /></td></tr>
<tr><td>虚拟目录路径</td><td><asp:Label ID="servernpath" runat="server" /></td></tr>
<tr><td>Session数</td><td><asp:Label ID="servers" runat="server" /></td></tr>
<tr><td>Application数</td><td><asp:Label ID="servera" runat="server" /></td></tr>
<tr><td>执行时间(毫秒)</td><td><asp:Label ID="runtime" runat="server" /></td></tr>
<tr><td><asp:Button ID="Testbtn" runat="server" Text="CPU测试" OnClick="Testbtn_Click" /></td><td><asp:Label ID="showtest" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
