<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.UploadTemplateForm" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>上传模板</title>
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<asp:FileUpload ID="fu1" runat="server" />
<input type="checkbox" id="chkExtract" runat="server" checked="checked" />解压
<button id="btnSave" runat="server" onserverclick="btnSave_ServerClick">上传</button>
</form>
</body>
</html>
