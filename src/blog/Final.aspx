<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Final.aspx.cs" Inherits="blog_Final" %>
<!DOCTYPE html>
<html dir="rtl" lang="fa">
<head runat="server">
    <meta charset="utf-8" />
    <title>درخواست بررسی وبلاگ</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>درخواست بررسی وبلاگ</h1>
        <p><asp:Label ID="Label1" runat="server" /></p>
    </form>
</body>
</html>
