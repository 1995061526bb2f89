<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Article_File" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>附件列表</title>
</head>
<body>
<form id="Form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:RadioButtonList ID="ddlSort" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="Title" Selected="True">名称</asp:ListItem>
<asp:ListItem Value="Filename">文件</asp:ListItem>
<asp:ListItem Value="FileType">类型</asp:ListItem>
</asp:RadioButtonList>
<asp:TextBox ID="tbxKeyword" runat="server" /> <asp:Button ID="search1" runat="server" Text="搜索" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
<asp:DataGrid ID="article_list" runat="server" AutoGenerateColumns="false" DataKeyField="FID" Width="100%">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="myCheckBox01" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="FID" HeaderText="ID" />
<asp:BoundColumn DataField="Title" HeaderText="名称" />
<asp:HyperLinkColumn DataTextField="Filename" DataNavigateUrlField="Filename" HeaderText="文件" Target="_blank" />
<asp:BoundColumn DataField="FileType" HeaderText="类型" />
<asp:BoundColumn DataField="FileSize" HeaderText="大小(KB)" />
<asp:BoundColumn DataField="InfoID" HeaderText="文章" />
<asp:BoundColumn DataField="AddTime" HeaderText="时间" />
</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager ID="Pager" runat="server" />
<asp:Button ID="btnAction" runat="server" Text="删除所选" />
</ContentTemplate>
</asp:UpdatePanel>
</form>
</body>
</html>
