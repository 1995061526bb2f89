<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Config" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>网站配置</title>
</head>
<body>
<form id="Form1" runat="server">
<table border="1" cellpadding="3" cellspacing="0">
<tr><th colspan="2">站点信息</th></tr>
<tr><td>网站名称</td><td><asp:TextBox ID="WebSite_WebName" runat="server" /></td></tr>
<tr><td>网站标题</td><td><asp:TextBox ID="WebSite_WebTitle" runat="server" /></td></tr>
<tr><td>网站地址</td><td><asp:TextBox ID="WebSite_WebUrl" runat="server" /></td></tr>
<tr><td>网站Logo</td><td><asp:TextBox ID="WebSite_WebLogo" runat="server" /></td></tr>
<tr><td>站长</td><td><input type="text" id="WebSite_WebMaster" runat="server" /></td></tr>
<tr><td>站长邮箱</td><td><input type="text" id="WebSite_WebMasterEmail" runat="server" /></td></tr>
<tr><td>邮件服务器</td><td><input type="text" id="WebSite_MailServer" runat="server" /></td></tr>
<tr><td>邮件用户名</td><td><input type="text" id="WebSite_MailUserName" runat="server" /></td></tr>
<tr><td>邮件密码</td><td><input type="password" id="WebSite_MailUserPass" runat="server" /></td></tr>
<tr><td>ICP备案</td><td><asp:TextBox ID="WebSite_ICP" runat="server" /></td></tr>
<tr><td>ICP地址</td><td><asp:TextBox ID="WebSite_ICPUrl" runat="server" /></td></tr>
<tr><td>关键字</td><td><textarea id="WebSite_MetaKeyWords" runat="server"></textarea></td></tr>
<tr><td>描述</td><td><textarea id="WebSite_MetaDescription" runat="server"></textarea></td></tr>
<tr><td>AYSN</td><td><input type="text" id="WebSite_AYSN" runat="server" /></td></tr>
<tr><th colspan="2">后台</th></tr>
<tr><td>Cookies名称</td><td><asp:TextBox ID="Admin_CookiesVar" runat="server" /></td></tr>
<tr><td>Cookies时间(分钟)</td><td><asp:TextBox ID="Admin_CookiesTime" runat="server" /></td></tr>
<tr><td>后台主题</td><td><asp:DropDownList ID="Admin_Theme" runat="server"><asp:ListItem Value="Default">Default</asp:ListItem></asp:DropDownList></td></tr>
<tr><th colspan="2">留言本</th></tr>
<tr><td>每页条数</td><td><input type="text" id="BBS_PageSize" runat="server" /></td></tr>
<tr><td>需要审核</td><td><asp:CheckBox ID="BBS_CheckTF" runat="server" /></td></tr>
<tr><td>内容长度</td><td><input type="text" id="BBS_ContentLen" runat="server" /></td></tr>
<tr><td>过滤字符</td><td><textarea id="BBS_BadWords" runat="server"></textarea></td></tr>
<tr><th colspan="2">目录</th></tr>
<tr><td>安装目录</td><td><asp:TextBox ID="Folder_Install" runat="server" /></td></tr>
<tr><td>模板目录</td><td><input type="text" id="Folder_Template" runat="server" /></td></tr>
<tr><td>www目录</td><td><input type="text" id="Folder_www" runat="server" /></td></tr>
<tr><td>html目录</td><td><input type="text" id="Folder_html" runat="server" /></td></tr>
<tr><td>公告目录</td><td><input type="text" id="Folder_Announce" runat="server" /></td></tr>
<tr><td>控件目录</td><td><input type="text" id="Folder_WebControls" runat="server" /></td></tr>
<tr><td>首页文件名</td><td><asp:RadioButtonList ID="Folder_IndexFile" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="index">index</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>文件扩展名</td><td><asp:DropDownList ID="Folder_FileExt" runat="server"><asp:ListItem Value=".html">.html</asp:ListItem></asp:DropDownList></td></tr>
<tr><th colspan="2">RSS</th></tr>
<tr><td>开启RSS</td><td><asp:CheckBox ID="Rss_TF" runat="server" /></td></tr>
<tr><td>编码</td><td><asp:RadioButtonList ID="Rss_Code" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="utf-8">utf-8</asp:ListItem><asp:ListItem Value="gb2312">gb2312</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>条数</td><td><input type="text" id="Rss_ChannelNum" runat="server" /></td></tr>
<tr><td>描述长度</td><td><input type="text" id="Rss_DescriptNum" runat="server" /></td></tr>
<tr><th colspan="2">上传</th></tr>
<tr><td>上传目录</td><td><asp:TextBox ID="Upload_Folder" runat="server" /></td></tr>
<tr><td>文件大小(KB)</td><td><asp:TextBox ID="Upload_DefaultFileSize" runat="server" /></td></tr>
<tr><td>文件类型</td><td><asp:TextBox ID="Upload_DefaultFileType" runat="server" /></td></tr>
<tr><td>图片大小(KB)</td><td><input type="text" id="txt_DefaultPicSize" runat="server" /></td></tr>
<tr><td>图片类型</td><td><input type="text" id="txt_DefaultPicType" runat="server" /></td></tr>
<tr><td>缩略图方式</td><td><select id="ddl_SmallType" runat="server"><option value="HW">HW</option><option value="H">H</option><option value="W">W</option></select></td></tr>
<tr><td>缩略图宽</td><td><input type="text" id="txt_SmallW" runat="server" /></td></tr>
<tr><td>缩略图高</td><td><input type="text" id="txt_SmallH" runat="server" /></td></tr>
<tr><td>水印方式</td><td><select id="ddl_WaterType" runat="server"><option value="0">0</option><option value="1">1</option><option value="2">2</option></select></td></tr>
<tr><td>水印图片</td><td><input type="text" id="txt_WaterPhoto" runat="server" /></td></tr>
<tr><td>水印文字</td><td><input type="text" id="txt_WaterText" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <asp:Button ID="Button2" runat="server" Text="重置" /></td></tr>
</table>
</form>
</body>
</html>
