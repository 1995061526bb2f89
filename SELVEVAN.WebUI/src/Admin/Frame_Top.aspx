<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Frame_Top" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title></title>
<style>ul.menu li { display: inline; margin-right: 12px; } ul.menu ul li { display: inline; margin-right: 8px; }</style>
<script>
function linkTo(url) { parent.frames["main"].location.href = url; }
function showGroup(id) {
    var uls = document.getElementsByTagName("ul");
    for (var i = 0; i < uls.length; i++) { if (uls[i].id.indexOf("menu") == 0) uls[i].style.display = (uls[i].id == "menu" + id) ? "" : "none"; }
}
</script>
</head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="ltlMenu" runat="server" />
<a href="Frame_DeskTop.aspx" target="main">后台首页</a> | <a href="Admin_Logout.aspx" target="_top">退出</a>
</form>
<script>
var lis = document.getElementsByTagName("li");
for (var i = 0; i < lis.length; i++) {
    if (lis[i].getAttribute("menugroupid")) lis[i].onclick = (function (id) { return function () { showGroup(id); }; })(lis[i].getAttribute("menugroupid"));
}
</script>
</body>
</html>
