<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Template" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>模板管理</title>
</head>
<body>
<form id="myForm" runat="server">
<asp:Repeater ID="rp1" runat="server">
<ItemTemplate>
<div class="<%# CheckName((string)Eval("Files")) %>">
<img src="<%# Eval("FilesName") %>" alt="" />
<%# Eval("TemplateName") %> <%# Eval("Version") %> <%# Eval("Publisher") %> <%# Eval("Author") %> <%# Eval("WebAddress") %>
<a href="?OpType=<%# Server.UrlEncode("添加") %>&amp;SkinSpaceName=<%# Server.UrlEncode((string)Eval("Files")) %>&amp;SkinName=<%# Server.UrlEncode((string)Eval("TemplateName")) %>">使用</a>
<a href="?OpType=<%# Server.UrlEncode("删除") %>&amp;SkinSpaceName=<%# Server.UrlEncode((string)Eval("Files")) %>" onclick="return confirm('确定删除？')">删除</a>
<a href="Template_List.aspx?path=<%# Server.UrlEncode(xml_Folder_Template + Eval("Files") + "/") %>">文件</a>
</div>
</ItemTemplate>
</asp:Repeater>
</form>
</body>
</html>
