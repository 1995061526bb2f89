<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Make_Article" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>生成</title>
</head>
<body>
<form id="Form1" runat="server">
<div><asp:DropDownList ID="ddl_ClassID" runat="server" /> <asp:Button ID="btn_Class" runat="server" Text="生成栏目" OnClick="btn_Class_Click" />
<asp:Button ID="btnParentClass" runat="server" Text="生成顶级栏目" OnClick="btnParentClass_Click" />
<asp:Button ID="btn_ClassAll" runat="server" Text="生成所有栏目" OnClick="btn_ClassAll_Click" /></div>
<div><asp:TextBox ID="txtBegin" runat="server" /> - <asp:TextBox ID="txtEnd" runat="server" /> <asp:Button ID="btn_Show" runat="server" Text="按日期生成文章" OnClick="btn_Show_Click" />
<asp:Button ID="btn_ShowAll" runat="server" Text="生成所有文章" OnClick="btn_ShowAll_Click" /></div>
<div><asp:Button ID="btnAnnounce" runat="server" Text="生成所有公告" OnClick="btnAnnounce_Click" />
<a href="Make_Index.aspx?Act=Index">生成首页</a></div>
</form>
</body>
</html>
