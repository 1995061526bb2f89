<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="SELVEVAN.WebUI.Admin.Class_Update" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>修改栏目</title>
</head>
<body>
<form id="frm_Class" runat="server">
<input type="hidden" id="hfClassPath" runat="server" />
<input type="hidden" id="hfParentID" runat="server" />
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>上级栏目</td><td><asp:TextBox ID="tbxParentName" runat="server" ReadOnly="true" /></td></tr>
<tr><td>栏目名称</td><td><asp:TextBox ID="tbxClassName" runat="server" AutoPostBack="true" /></td></tr>
<tr><td>目录名</td><td><asp:TextBox ID="tbxFolder" runat="server" onchange="frm_Class.tbxClassDir.value=frm_Class.hfClassPath.value+this.value+'/'" /></td></tr>
<tr><td>栏目目录</td><td><asp:TextBox ID="tbxClassDir" runat="server" Columns="40" /></td></tr>
<tr><td>栏目标题</td><td><asp:TextBox ID="tbxClassTitle" runat="server" Columns="60" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="tbxMetaKeyWord" runat="server" Columns="60" /></td></tr>
<tr><td>描述</td><td><asp:TextBox ID="tbxMetaDescript" runat="server" Columns="60" /></td></tr>
<tr><td>导航</td><td><asp:TextBox ID="tbxClassNav" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td>栏目模板</td><td><asp:DropDownList ID="ddlClassTemplate" runat="server" /></td></tr>
<tr><td>文件模板</td><td><asp:DropDownList ID="ddlFileTemplate" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Button ID="btnUpdate" runat="server" Text="保存" /></td></tr>
</table>
</form>
</body>
</html>
