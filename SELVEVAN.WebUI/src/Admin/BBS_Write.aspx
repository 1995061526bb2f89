<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="SELVEVAN.WebUI.Admin.BBS_Write" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title id="html_title" runat="server">回复留言</title>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="editID" runat="server" />
<asp:Literal ID="ltlTitle" runat="server" />
<table border="1" cellpadding="3" cellspacing="0" width="100%">
<tr><td width="100">标题</td><td><asp:Label ID="lbl_Title" runat="server" /></td></tr>
<tr><td>昵称</td><td><asp:Label ID="lbl_NickName" runat="server" /> <asp:Image ID="face" runat="server" /> <asp:Image ID="img_pic" runat="server" /></td></tr>
<tr><td>电子邮箱</td><td><asp:Label ID="lbl_Email" runat="server" /></td></tr>
<tr><td>主页</td><td><asp:Label ID="lbl_Homepage" runat="server" /></td></tr>
<tr><td>QQ</td><td><asp:Label ID="lbl_QQ" runat="server" /></td></tr>
<tr><td>内容</td><td><asp:Label ID="lbl_Msg" runat="server" /></td></tr>
<tr><td>回复</td><td><FCKeditorV2:FCKeditor ID="tbxReply" runat="server" /></td></tr>
<tr><td>状态</td><td><asp:CheckBox ID="chkIsPass" runat="server" Text="审核通过" /> <asp:CheckBox ID="chkIsHidden" runat="server" Text="屏蔽" /></td></tr>
<tr><td></td><td><input type="submit" id="btn_BBS_Write" runat="server" value="回复" /></td></tr>
</table>
</form>
</body>
</html>
