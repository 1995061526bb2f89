<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="SELVEVAN.WebUI.Admin.Article_Add" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>添加文章</title>
<script>
function Check(edit) { return document.getElementById("tbx_Title").value != ""; }
function LoadPic(s) {
    document.getElementById("PicUrls").value += s + ",";
    document.getElementById("chkUpfiles").checked = true;
    var o = document.createElement("option");
    o.text = s.split("|")[2];
    document.getElementById("DownUrls").add(o);
}
function SetImgViewAfterUpload(path) {
    var name = path.substring(path.lastIndexOf("/") + 1);
    LoadPic(name + "||" + path + "|" + name.substring(name.lastIndexOf(".") + 1) + "|0");
}
</script>
</head>
<body>
<form id="NewsForm" runat="server">
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>栏目</td><td><asp:DropDownList ID="ddlParentID" runat="server" /> <asp:DropDownList ID="ddl_Rank" runat="server" Visible="false" /></td></tr>
<tr><td>标题</td><td><asp:TextBox ID="tbx_Title" runat="server" Columns="50" />
<input type="hidden" id="tbx_TitleColor" runat="server" /><img id="TitleColorShow" runat="server" src="Images/Select.gif" alt="标题颜色" onclick="var c=prompt('标题颜色',document.getElementById('tbx_TitleColor').value);if(c!=null){document.getElementById('tbx_TitleColor').value=c;this.style.backgroundColor=c;}" />
<asp:CheckBox ID="chkTitleNews" runat="server" Text="外部转向" /></td></tr>
<tr id="trTitleUrl" runat="server"><td runat="server">转向地址</td><td runat="server"><asp:TextBox ID="tbxTitleUrl" runat="server" Columns="50" /></td></tr>
<tr id="trSubTitle" runat="server"><td runat="server">副标题</td><td runat="server"><asp:TextBox ID="tbx_SubTitle" runat="server" Columns="50" /></td></tr>
<tr id="tr1" runat="server"><td runat="server">属性</td><td runat="server"><asp:CheckBox ID="chkIsPass" runat="server" Text="审核" />
<asp:CheckBox ID="chkIsTop" runat="server" Text="置顶" /> <asp:CheckBox ID="chkIsElite" runat="server" Text="推荐" />
<asp:CheckBox ID="chkIsPic" runat="server" Text="图片" /> <input type="checkbox" id="chkIsSlide" runat="server" />滚动
<asp:CheckBox ID="chkMake" runat="server" Text="生成静态页" /></td></tr>
<tr id="trpic1" runat="server"><td runat="server">标题图片</td><td runat="server"><input type="text" id="PicUrl" runat="server" size="50" /></td></tr>
<tr id="tr2" runat="server"><td runat="server">远程图片</td><td runat="server"><asp:CheckBox ID="chkFolderID" runat="server" Text="保存远程图片" /> <asp:CheckBox ID="chkWater" runat="server" Text="水印" /></td></tr>
<tr id="trContent"><td>内容</td><td><FCKeditorV2:FCKeditor ID="tbx_Content" runat="server" Rows="12" Columns="80" /></td></tr>
<tr id="trIntro"><td>摘要</td><td><asp:TextBox ID="tbx_Intro" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="tbx_KeyWords" runat="server" /></td></tr>
<tr><td>作者</td><td><asp:TextBox ID="tbx_Author" runat="server" /> 来源 <asp:TextBox ID="tbx_Source" runat="server" /> 编辑 <input type="text" id="tbx_Editor" runat="server" /></td></tr>
<tr><td>时间</td><td><asp:TextBox ID="tbx_AddDate" runat="server" /> 点击 <asp:TextBox ID="tbx_Hits" runat="server" Text="0" /></td></tr>
<tr><td>图片</td><td><iframe name="frmPicForm" src="Article_PicForm.aspx" width="100%" height="120" frameborder="0"></iframe></td></tr>
<tr><td>附件</td><td><iframe name="frmFileForm" src="Article_FileForm.aspx" width="100%" height="90" frameborder="0"></iframe>
<asp:CheckBox ID="chkUpfiles" runat="server" Text="保存上传文件" /><br />
<asp:ListBox ID="DownUrls" runat="server" Rows="4" Width="400" /><input type="hidden" id="PicUrls" runat="server" /></td></tr>
<tr><td colspan="2"><input type="submit" id="btn_add" runat="server" value="添加" /></td></tr>
</table>
</form>
</body>
</html>
