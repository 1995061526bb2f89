<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Link" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>友情链接</title>
</head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="ltlTitle" runat="server" />
<div>名称：<asp:TextBox ID="key" runat="server" /> <asp:Button ID="search1" runat="server" Text="搜索" OnClick="search1_Click" /></div>
<asp:DataGrid ID="Dgd_friendlink" runat="server" AutoGenerateColumns="false" DataKeyField="ID" OnDeleteCommand="DataGrid_delete">
<Columns>
<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="check" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="ID" HeaderText="ID" />
<asp:TemplateColumn HeaderText="名称"><ItemTemplate><a href="<%# Eval("Url") %>" target="_blank"><%# Eval("Name") %></a></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="类型"><ItemTemplate><%# GetLinkType((int)Eval("LinkType")) %></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="IsPass" HeaderText="审核" />
<asp:BoundColumn DataField="AddTime" HeaderText="添加时间" />
<asp:TemplateColumn HeaderText="操作"><ItemTemplate><a href="Link_Add.aspx?id=<%# Eval("ID") %>">修改</a></ItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn ButtonType="LinkButton" CommandName="delete" Text="删除" />
</Columns>
</asp:DataGrid>
<div><asp:RadioButtonList ID="rblAction" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /> <asp:Button ID="btnAction" runat="server" Text="执行" /></div>
<webdiyer:AspNetPager ID="Pager" runat="server" />
</form>
</body>
</html>
