<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Accounts.Role_Func" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>角色权限</title>
<script>function onGoEdit() { return true; }</script>
</head>
<body>
<form id="frm_RoleFunc" runat="server">
角色：<asp:Label ID="lbl_RoleName" runat="server" />
<br />
<asp:ListBox ID="RoleFuncDrop" runat="server" SelectionMode="Multiple" Rows="10" />
<asp:Button ID="AddFunc" runat="server" Text="添加功能" OnClick="AddFunc_Click" />
<asp:Button ID="AddAllFunc" runat="server" Text="添加全部" OnClick="AddAllFuncBtn_Click" />
<asp:Button ID="DelAllFuncBtn" runat="server" Text="全部删除" OnClick="DelAllFuncBtn_Click" />
<asp:DataGrid ID="dgd_RoleFunc" runat="server" AutoGenerateColumns="false" DataKeyField="PKID" Width="100%">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="Check" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="Name" HeaderText="功能名称" />
<asp:TemplateColumn HeaderText="权限">
<ItemTemplate>
<asp:Label ID="hiIndex" runat="server" Text='<%# Eval("RightFlag") %>' Visible="false" /><asp:Label ID="hiValue" runat="server" Visible="false" />
<asp:CheckBoxList ID="CheckGrp" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" ClientIDMode="AutoID">
<asp:ListItem>访问</asp:ListItem><asp:ListItem>查看</asp:ListItem><asp:ListItem>添加</asp:ListItem><asp:ListItem>修改</asp:ListItem><asp:ListItem>删除</asp:ListItem>
</asp:CheckBoxList>
</ItemTemplate>
</asp:TemplateColumn>
<asp:TemplateColumn HeaderText="操作">
<ItemTemplate>
<asp:ImageButton ID="EditBtn" runat="server" CommandName="actEdit" ImageUrl="~/images/logo.gif" AlternateText="编辑" />
<asp:ImageButton ID="DelBtn" runat="server" CommandName="actDel" ImageUrl="~/images/logo.gif" AlternateText="删除" />
</ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Button ID="BtnFuncDel" runat="server" Text="删除所选" OnClick="BtnFuncDel_Click" />
<asp:Button ID="FuncRightOK" runat="server" Text="保存权限" OnClick="FuncRightOK_Click" />
<asp:LinkButton ID="LinkOK" runat="server" Text="确定" OnClick="LinkOK_Click" />
<asp:LinkButton ID="linkCanncel" runat="server" Text="返回" OnClick="linkCanncel_Click" />
</form>
</body>
</html>
