<%@ Page Language="C#" AutoEventWireup="false" Inherits="SELVEVAN.WebUI.Admin.ClassBrowse" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>选择栏目</title>
<script>
function pick(cb) {
    var cells = cb.parentNode.parentNode.cells, w = window.opener || parent;
    w.document.getElementById("hfClassID").value = cells[3].innerText;
    w.document.getElementById("ClassName").value = cells[2].innerText.replace(/^\s+/, "");
    window.close();
}
</script>
</head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="dgClass" runat="server" AutoGenerateColumns="false" Width="100%">
<Columns>
<asp:BoundColumn DataField="id" />
<asp:TemplateColumn><ItemTemplate><input type="checkbox" id="cb_Select" runat="server" onclick="pick(this)" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="ClassName" HeaderText="栏目" />
<asp:BoundColumn DataField="ClassID" HeaderText="ID" />
<asp:BoundColumn DataField="Child" HeaderText="下级栏目" />
<asp:TemplateColumn><ItemTemplate><asp:HyperLink ID="LinkUpdate" runat="server" Text="修改" /> <asp:HyperLink ID="LinkDel" runat="server" Text="删除" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
