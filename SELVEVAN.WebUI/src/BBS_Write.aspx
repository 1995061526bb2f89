<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.BBS_Write" %>
<asp:Content ContentPlaceHolderID="cphMain" runat="server">
<table border="0" cellpadding="3" cellspacing="0">
<tr><td>标题</td><td><asp:TextBox ID="tbx_Title" runat="server" /> <asp:CheckBox ID="chkIsHidden" runat="server" Text="隐藏" /></td></tr>
<tr><td>昵称</td><td><asp:TextBox ID="tbx_NickName" runat="server" /></td></tr>
<tr><td>电子邮箱</td><td><asp:TextBox ID="tbx_Email" runat="server" /></td></tr>
<tr><td>主页</td><td><asp:TextBox ID="tbx_Homepage" runat="server" /></td></tr>
<tr><td>QQ</td><td><asp:TextBox ID="tbx_QQ" runat="server" /></td></tr>
<tr><td>表情</td><td><asp:RadioButtonList ID="rbl_Face" runat="server" RepeatDirection="Horizontal" DataValueField="Name" DataTextField="Name" DataTextFormatString="<img src='BBS_Face/{0}' alt='' />" /></td></tr>
<tr><td>头像</td><td><select id="rbl_Pic" runat="server" DataValueField="Name" DataTextField="Name" onchange="this.form[this.name.replace('rbl_Pic','pic')].value=this.value"></select><input type="hidden" id="pic" runat="server" /></td></tr>
<tr><td>内容</td><td><asp:TextBox ID="tbx_Msg" runat="server" TextMode="MultiLine" Rows="6" Columns="50" /></td></tr>
<tr><td>验证码</td><td><asp:TextBox ID="tbxPasscode" runat="server" /> <img src="Gif.aspx" alt="" /></td></tr>
<tr><td></td><td><input type="submit" id="btn_BBS_Write" runat="server" value="发表留言" /> <input type="reset" id="Submit2" runat="server" value="重写" /></td></tr>
</table>
<script type="text/javascript">document.getElementById('<%= rbl_Pic.ClientID %>').onchange();</script>
</asp:Content>
