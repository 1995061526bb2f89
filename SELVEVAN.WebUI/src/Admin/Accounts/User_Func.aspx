<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Accounts.User_Func" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>我的权限</title>
</head>
<body>
<form id="frm_UserFunc" runat="server">
<asp:DataGrid ID="dgd_RoleFunc" runat="server" AutoGenerateColumns="false" DataKeyField="PKID" Width="100%">
<Columns>
<asp:BoundColumn DataField="Name" HeaderText="功能名称" />
<asp:TemplateColumn HeaderText="权限">
<ItemTemplate>
<asp:Label ID="hiIndex" runat="server" Text='<%# Eval("RightFlag") %>' Visible="false" />
<asp:CheckBoxList ID="CheckGrp" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false">
<asp:ListItem>访问</asp:ListItem><asp:ListItem>查看</asp:ListItem><asp:ListItem>添加</asp:ListItem><asp:ListItem>修改</asp:ListItem><asp:ListItem>删除</asp:ListItem>
</asp:CheckBoxList>
</ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
