<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Class" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>栏目管理</title>
</head>
<body>
<form id="frm_Class" runat="server">
<input type="button" id="btnAdd" runat="server" value="添加栏目" onclick="location.href='Class_Add.aspx'" />
<input type="submit" id="btnFolderCreate" runat="server" value="生成所有栏目文件夹" onserverclick="btnFolderCreate_ServerClick" />
<input type="submit" id="Button1" runat="server" value="生成栏目导航和SEO数据" onserverclick="Button1_ServerClick" />
<span id="Feng"></span>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="ClassID" Width="100%">
<Columns>
<asp:BoundColumn DataField="ClassID" HeaderText="ID" />
<asp:BoundColumn DataField="ClassName" HeaderText="栏目名称" />
<asp:BoundColumn DataField="Depth" HeaderText="级别" />
<asp:BoundColumn DataField="Child" HeaderText="下级栏目" />
<asp:HyperLinkColumn Text="添加下级" DataNavigateUrlField="ClassID" DataNavigateUrlFormatString="Class_Add.aspx?ClassID={0}&amp;ParentID={0}" />
<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="ClassID" DataNavigateUrlFormatString="Class_Update.aspx?ClassID={0}" />
<asp:HyperLinkColumn Text="文章" DataNavigateUrlField="ClassID" DataNavigateUrlFormatString="Article.aspx?ClassID={0}" />
<asp:HyperLinkColumn Text="添加文章" DataNavigateUrlField="ClassID" DataNavigateUrlFormatString="Article_Add.aspx?ddl={0}" />
<asp:TemplateColumn HeaderText="删除">
<ItemTemplate> <asp:LinkButton ID="btnDel" runat="server" CommandName="Delete" Text="删除" /><asp:Label ID="lb_Folder" runat="server" Visible="false" Text='<%# Eval("ClassID") %>' /></ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
