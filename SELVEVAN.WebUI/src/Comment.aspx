<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Comment" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<asp:Content ContentPlaceHolderID="cphMain" runat="server">
<asp:Repeater ID="rp_Article" runat="server">
<ItemTemplate>
<table width="100%" border="1" cellpadding="3" cellspacing="0">
<tr><td><img src="BBS_Face/s_<%# Eval("Face") %>.gif" alt="" /> <b><%# HttpUtility.HtmlEncode((string)Eval("Name")) %></b> <%# Eval("AddTime") %></td></tr>
<tr><td><%# HttpUtility.HtmlEncode((string)Eval("Content")) %></td></tr>
</table>
</ItemTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" OnPageChanged="Pager_PageChanged" />
<table border="0" cellpadding="3" cellspacing="0">
<tr><td>昵称</td><td><input type="text" id="tbxName" runat="server" /></td></tr>
<tr><td>头像</td><td><asp:RadioButtonList ID="rblFace" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="1" Selected="True"><img src="BBS_Face/s_1.gif" alt="" /></asp:ListItem>
<asp:ListItem Value="2"><img src="BBS_Face/s_2.gif" alt="" /></asp:ListItem>
<asp:ListItem Value="3"><img src="BBS_Face/s_3.gif" alt="" /></asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td>内容</td><td><textarea id="tbxContent" runat="server" rows="6" cols="50"></textarea></td></tr>
<tr><td>验证码</td><td><asp:TextBox ID="tbxPasscode" runat="server" /> <img src="Gif.aspx" alt="" /></td></tr>
<tr><td></td><td><input type="submit" id="Submit1" runat="server" value="发表评论" onserverclick="Submit1_ServerClick" /></td></tr>
</table>
</asp:Content>
