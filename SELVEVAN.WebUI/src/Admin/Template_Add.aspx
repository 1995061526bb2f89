<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="SELVEVAN.WebUI.Admin.Template_Add" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>模板编辑</title>
</head>
<body>
<form id="frm_Note_Add" runat="server">
<div>文件名：<asp:TextBox ID="tbxTitle" runat="server" /> <asp:DropDownList ID="ddlTemplate" runat="server" /></div>
<div><asp:TextBox ID="tbxContent" runat="server" TextMode="MultiLine" Rows="30" Columns="100" /></div>
<input type="submit" id="btn_add" runat="server" value="保存" /> <a href="Template_List.aspx?path=<%= Server.UrlEncode(CurrPath) %>">返回</a>
</form>
</body>
</html>
