<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Article_PicForm" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>上传图片</title>
</head>
<body>
<form id="UploadPicForm" runat="server" enctype="multipart/form-data">
<input type="hidden" id="checkfrom" runat="server" value="2" />
<label><input type="radio" name="from" checked="checked" onclick="document.getElementById('checkfrom').value='2'" />本地图片</label>
<label><input type="radio" name="from" onclick="document.getElementById('checkfrom').value='1'" />网络图片</label><br />
名称 <asp:TextBox ID="tbxTitle" runat="server" /><br />
<asp:FileUpload ID="fu1" runat="server" /> 网址 <asp:TextBox ID="tbxRemate" runat="server" /><br />
<input type="checkbox" id="chkWater" runat="server" />水印 <input type="checkbox" id="chkThumbnail" runat="server" checked="checked" />缩略图
<button id="btnSave" runat="server" onserverclick="btnSave_ServerClick">上传</button>
</form>
</body>
</html>
