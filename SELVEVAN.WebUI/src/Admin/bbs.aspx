<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.BBS" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>留言本管理</title>
</head>
<body>
<form id="Form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Literal ID="ltlTitle" runat="server" />
<asp:RadioButtonList ID="ddlSort" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="1">IP</asp:ListItem>
<asp:ListItem Value="2">昵称</asp:ListItem>
<asp:ListItem Value="3" Selected="True">标题</asp:ListItem>
</asp:RadioButtonList>
<asp:TextBox ID="tbxKeyword" runat="server" /> <asp:Button ID="search1" runat="server" Text="搜索" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
<asp:DataGrid ID="article_list" runat="server" AutoGenerateColumns="false" DataKeyField="ID" Width="100%" CellPadding="3">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="check" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="ID" HeaderText="ID" />
<asp:BoundColumn DataField="Title" HeaderText="标题" />
<asp:BoundColumn DataField="NickName" HeaderText="昵称" />
<asp:BoundColumn DataField="IP" HeaderText="IP" />
<asp:BoundColumn DataField="AddTime" HeaderText="时间" />
<asp:BoundColumn DataField="IsPass" HeaderText="审核" />
<asp:BoundColumn DataField="IsHidden" HeaderText="屏蔽" />
<asp:BoundColumn DataField="IsReply" HeaderText="回复" />
<asp:HyperLinkColumn Text="回复" DataNavigateUrlField="ID" DataNavigateUrlFormatString="BBS_Write.aspx?id={0}" />
</Columns>
</asp:DataGrid>
<asp:DropDownList ID="ddlAction" runat="server">
<asp:ListItem Value="">请选择操作</asp:ListItem>
<asp:ListItem Value="Pass">审核通过</asp:ListItem>
<asp:ListItem Value="UnPass">取消审核</asp:ListItem>
<asp:ListItem Value="Hidden">屏蔽</asp:ListItem>
<asp:ListItem Value="Display">取消屏蔽</asp:ListItem>
</asp:DropDownList> <asp:Button ID="btnAction" runat="server" Text="执行" />
<webdiyer:AspNetPager ID="Pager" runat="server" />
</ContentTemplate>
</asp:UpdatePanel>
</form>
</body>
</html>
