<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.BBS" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<asp:Content ContentPlaceHolderID="cphMain" runat="server">
<a href="BBS_Write.aspx">发表留言</a>
<asp:Repeater ID="bbs_show" runat="server">
<ItemTemplate>
<table width="100%" border="1" cellpadding="3" cellspacing="0">
<tr><td><img src="BBS_Pic/<%# Eval("Pic") %>.gif" alt="" /> <b><%# HttpUtility.HtmlEncode((string)Eval("NickName")) %></b> <img src="BBS_Face/s_<%# Eval("Face") %>.gif" alt="" /> <%# Eval("AddTime") %></td></tr>
<%# BBS_TitleCheck((string)Eval("Title"), (string)Eval("Msg"), (int)Eval("IsPass"), (int)Eval("IsHidden")) %>
<tr><td><%# BBS_ReplyCheck((string)Eval("Reply"), Eval("ReplyTime").ToString(), (int)Eval("IsReply")) %></td></tr>
</table>
</ItemTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" />
</asp:Content>
