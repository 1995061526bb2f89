<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Frame_Menu" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title></title>
<script>
function showsubmenu(id) {
    var row = document.getElementById("Lmenu_" + id + "_0");
    if (row) row.style.display = (row.style.display == "none") ? "" : "none";
}
</script>
</head>
<body>
<form id="form1" runat="server">
<table width="100%" border="0" cellspacing="0" cellpadding="0">
<%= treetxt %>
</table>
</form>
</body>
</html>
