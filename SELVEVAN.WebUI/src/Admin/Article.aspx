<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Article" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="AspNetPager" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>文章管理</title>
</head>
<body>
<form id="Form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
<asp:DataGrid ID="dgArticle" runat="server" AutoGenerateColumns="false" DataKeyField="ID" Width="100%">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="IsSelected" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="ID" HeaderText="ID" />
<asp:HyperLinkColumn DataTextField="Title" HeaderText="标题" DataNavigateUrlField="ID" DataNavigateUrlFormatString="Article_Add.aspx?ID={0}" />
<asp:BoundColumn DataField="ClassName" HeaderText="栏目" />
<asp:BoundColumn DataField="IsTop" HeaderText="置顶" />
<asp:BoundColumn DataField="IsElite" HeaderText="推荐" />
<asp:BoundColumn DataField="IsPass" HeaderText="审核" />
<asp:BoundColumn DataField="AddTime" HeaderText="时间" />
</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager ID="Pager" runat="server" />
移到栏目：<asp:TextBox ID="ClassName" runat="server" ReadOnly="true" /><input type="hidden" id="hfClassID" runat="server" />
<input type="button" value="选择栏目" onclick="window.open('ClassBrowse.aspx', 'ClassBrowse', 'width=400,height=500,scrollbars=yes')" />
<asp:Button ID="btn_Move" runat="server" Text="移动" OnClick="btn_Move_Click" />
<asp:DropDownList ID="ddl_Action" runat="server"><asp:ListItem Value="">选择操作</asp:ListItem></asp:DropDownList>
<asp:Button ID="btnAction" runat="server" Text="执行" />
<asp:Button ID="btn_DelAll" runat="server" Text="删除所选" OnClick="btn_DelAll_Click" />
<asp:Button ID="search1" runat="server" Text="刷新" OnClick="search1_Click" />
</ContentTemplate>
</asp:UpdatePanel>
</form>
</body>
</html>
