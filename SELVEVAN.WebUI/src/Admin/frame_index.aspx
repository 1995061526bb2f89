<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.Admin.Frame_Index" %>
<!DOCTYPE html>
<html>
<head id="HEAD1" runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title></title>
</head>
<frameset rows="60,*,24" frameborder="0">
  <frame name="top" src="Frame_Top.aspx" scrolling="no" />
  <frameset cols="180,*">
    <frame name="menu" src="Frame_Menu.aspx" />
    <frameset rows="30,*">
      <frame name="righttop" src="List_FrameRightTop.aspx" scrolling="no" />
      <frame name="main" src="Frame_DeskTop.aspx" />
    </frameset>
  </frameset>
  <frame name="bottom" src="Frame_Bottom.aspx" scrolling="no" />
</frameset>
</html>
