<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Template_List" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>模板文件</title>
</head>
<body>
<form id="myForm" runat="server">
<input type="hidden" id="hfSkin" runat="server" />
<div><%= CurrPath %> <a href="Template_Add.aspx?path=<%= Server.UrlEncode(CurrPath) %>">新建模板</a></div>
<asp:Repeater ID="rp1" runat="server">
<ItemTemplate>
<div><%# IsSystem((bool)Eval("issys")) %> <a href="Template_Add.aspx?path=<%# Server.UrlEncode((string)Eval("path")) %>&amp;Name=<%# Server.UrlEncode((string)Eval("filename")) %>"><%# Eval("filename") %></a>
<%# Eval("filesize") %>KB <%# Eval("lastwrite") %>
<a href="#" onclick="var n=prompt('新文件名','<%# Eval("filename") %>');if(n)location='?action=rename&amp;path=<%# Server.UrlEncode((string)Eval("path")) %>&amp;fname=<%# Server.UrlEncode((string)Eval("filename")) %>&amp;newname2='+encodeURIComponent(n);return false;">重命名</a>
<a href="?action=delete&amp;path=<%# Server.UrlEncode((string)Eval("path")) %>&amp;fname=<%# Server.UrlEncode((string)Eval("filename")) %>" onclick="return confirm('确定删除？')">删除</a></div>
</ItemTemplate>
</asp:Repeater>
</form>
<iframe name="upload" src="UploadTemplateForm.aspx?Dir=<%= Server.UrlEncode(CurrPath) %>" width="400" height="60" frameborder="0"></iframe>
<input type="button" id="btnSave" value="上传" onclick="this.disabled=true;frames['upload'].document.getElementById('btnSave').click()" />
<input type="button" id="btnCancel" value="刷新" onclick="location.reload()" />
</body>
</html>
