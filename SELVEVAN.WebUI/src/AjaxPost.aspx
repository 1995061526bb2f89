<%@ Page Language="C#" AutoEventWireup="true" Inherits="SELVEVAN.WebUI.AjaxPost" %>
