<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Accounts.Role" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>角色管理</title>
</head>
<body>
<form id="frm_Role" runat="server">
角色名称：<asp:TextBox ID="tbx_RoleName" runat="server" />
<asp:RequiredFieldValidator ID="rfv_RoleName" runat="server" ControlToValidate="tbx_RoleName" ErrorMessage="请填写角色名称" Display="None" ValidationGroup="add" />
描述：<asp:TextBox ID="tbx_Description" runat="server" />
<asp:RequiredFieldValidator ID="rfv_Description" runat="server" ControlToValidate="tbx_Description" ErrorMessage="请填写描述" Display="None" ValidationGroup="add" />
<asp:Button ID="btn_RoleAdd" runat="server" Text="添加角色" OnClick="btn_RoleAdd_Click" ValidationGroup="add" />
<asp:ValidationSummary ID="vs_RoleAdd" runat="server" ShowMessageBox="true" ShowSummary="false" ValidationGroup="add" />
<asp:DataGrid ID="dg_Role" runat="server" AutoGenerateColumns="false" DataKeyField="RoleID" Width="100%">
<Columns>
<asp:BoundColumn DataField="RoleID" HeaderText="ID" ReadOnly="true" />
<asp:BoundColumn DataField="RoleName" HeaderText="角色名称" />
<asp:BoundColumn DataField="Description" HeaderText="描述" />
<asp:TemplateColumn HeaderText="删除">
<ItemTemplate><asp:ImageButton ID="btn_Del" runat="server" CommandName="Del" ImageUrl="~/images/logo.gif" AlternateText="删除" /></ItemTemplate>
<EditItemTemplate>
<asp:CheckBox ID="cb_FZoreClassID" runat="server" Text="删除" /><asp:Label ID="FZoreClassID" runat="server" Text='<%# Eval("DelFlag") %>' Visible="false" />
</EditItemTemplate>
</asp:TemplateColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" HeaderText="编辑" />
<asp:ButtonColumn CommandName="EditPurview" Text="权限设置" HeaderText="权限" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
