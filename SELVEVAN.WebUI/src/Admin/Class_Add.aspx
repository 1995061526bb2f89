<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="SELVEVAN.WebUI.Admin.Class_Add" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>添加栏目</title>
</head>
<body>
<form id="frm_Class" runat="server">
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>上级栏目</td><td><asp:DropDownList ID="ddlParentID" runat="server" AutoPostBack="true" /></td></tr>
<tr><td>栏目名称<br />(一行一个)</td><td><asp:TextBox ID="tbxClassList" runat="server" TextMode="MultiLine" Rows="6" Columns="40" /></td></tr>
<tr><td>目录名</td><td><input type="hidden" id="hfFolderType" runat="server" value="1" />
<label><input type="radio" name="FolderType" checked="checked" onclick="frm_Class.hfFolderType.value=1" />拼音</label>
<label><input type="radio" name="FolderType" onclick="frm_Class.hfFolderType.value=2" />拼音首字母</label>
<label><input type="radio" name="FolderType" onclick="frm_Class.hfFolderType.value=3" />指定(一行一个)</label><br />
<asp:TextBox ID="tbxFolderList" runat="server" TextMode="MultiLine" Rows="6" Columns="40" /></td></tr>
<tr><td>上级目录</td><td><asp:TextBox ID="tbxClassDir" runat="server" Columns="40" /></td></tr>
<tr><td>栏目标题</td><td><asp:TextBox ID="tbxClassTitle" runat="server" Columns="60" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="tbxMetaKeyWord" runat="server" Columns="60" /></td></tr>
<tr><td>描述</td><td><asp:TextBox ID="tbxMetaDescript" runat="server" Columns="60" /></td></tr>
<tr><td>导航</td><td><asp:TextBox ID="tbxClassNav" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td>栏目模板</td><td><asp:DropDownList ID="ddlClassTemplate" runat="server" /></td></tr>
<tr><td>文件模板</td><td><asp:DropDownList ID="ddlFileTemplate" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Button ID="btnSave" runat="server" Text="保存" /></td></tr>
</table>
</form>
</body>
</html>
