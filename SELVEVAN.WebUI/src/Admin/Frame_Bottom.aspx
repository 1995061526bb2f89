<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Frame_Bottom" %>
<!DOCTYPE html>
<html>
<head id="HEAD1" runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title></title>
</head>
<body><div align="center">SELVEVAN 内容管理系统</div></body>
</html>
