<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="false" Inherits="SELVEVAN.WebUI.VoteView" %>
<asp:Content ContentPlaceHolderID="cphMain" runat="server">
<img src="VoteViewImg.aspx?Id=<%= Evratia.Common.StrHelper.GetNum(this, "ID") %>" alt="" />
</asp:Content>
