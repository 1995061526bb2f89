<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Vote" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>投票列表</title>
</head>
<body>
<form id="form1" runat="server">
<asp:TextBox ID="key" runat="server" /> <asp:Button ID="search1" runat="server" Text="搜索" OnClick="search1_Click" /> <asp:Button ID="btnAdd" runat="server" Text="添加投票" />
<asp:DataGrid ID="dgd_note" runat="server" AutoGenerateColumns="false" DataKeyField="ID" AllowPaging="true">
<Columns>
<asp:BoundColumn DataField="ID" HeaderText="ID" />
<asp:BoundColumn DataField="VoteTitle" HeaderText="标题" />
<asp:BoundColumn DataField="ExpiresDate" HeaderText="过期时间" />
<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="ID" DataNavigateUrlFormatString="Vote_Add.aspx?id={0}" />
<asp:ButtonColumn Text="删除" CommandName="del" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
