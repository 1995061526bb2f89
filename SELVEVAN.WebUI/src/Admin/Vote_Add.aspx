<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Vote_Add" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>添加、修改投票</title>
</head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="edit_id" runat="server" />
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>标题</td><td><input type="text" id="tbxVoteTitle" runat="server" /></td></tr>
<tr><td>类型</td><td><asp:RadioButtonList ID="rblVotetype" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0">单选</asp:ListItem><asp:ListItem Value="1">多选</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>选项(一行一个)</td><td><textarea id="tbxVoteOption" runat="server" rows="6" cols="40"></textarea></td></tr>
<tr><td>票数(一行一个)</td><td><textarea id="tbxVoteCount" runat="server" rows="6" cols="40"></textarea></td></tr>
<tr><td>开始时间</td><td><asp:TextBox ID="tbxStartDate" runat="server" /></td></tr>
<tr><td>过期时间</td><td><asp:TextBox ID="tbxExpiresDate" runat="server" /> <asp:CheckBox ID="chkIsExpires" runat="server" Text="启用过期" /></td></tr>
<tr><td>时间间隔</td><td><asp:TextBox ID="tbxTimeSpan" runat="server" /></td></tr>
</table>
<input type="submit" id="btn_add" runat="server" value="添加" />
</form>
</body>
</html>
