<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Article_FileForm" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>上传附件</title>
</head>
<body>
<form id="UploadFileForm" runat="server" enctype="multipart/form-data">
<input type="hidden" id="checkfrom" runat="server" />
名称 <asp:TextBox ID="tbxTitle" runat="server" /> <asp:TextBox ID="tbxSmallPic" runat="server" Visible="false" /><br />
<asp:FileUpload ID="fu1" runat="server" />
<button id="btnSave" runat="server" onserverclick="btnSave_ServerClick">上传</button>
</form>
</body>
</html>
