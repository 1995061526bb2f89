<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.UploadPicForm" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>上传图片</title>
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<input type="hidden" id="checkfrom" runat="server" value="formSelect" />
<label><input type="radio" name="from" checked="checked" onclick="document.getElementById('checkfrom').value='formSelect'" />本地图片</label>
<label><input type="radio" name="from" onclick="document.getElementById('checkfrom').value='remote'" />网络图片</label><br />
<asp:FileUpload ID="fu1" runat="server" /> 网址 <asp:TextBox ID="tbxRemate" runat="server" /><br />
<input type="checkbox" id="chkWater" runat="server" />水印 <input type="checkbox" id="chkThumbnail" runat="server" />缩略图
<button id="btnSave" runat="server" onserverclick="btnSave_ServerClick">上传</button>
</form>
</body>
</html>
