<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="logout.aspx.cs" Inherits="logout" %>
<!DOCTYPE html>
<html dir="rtl" lang="fa">
<head runat="server">
    <meta charset="utf-8" />
    <title>خروج از سیستم</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>خروج از سیستم</h1>
        <p><a href="in-admin">ورود دوباره</a></p>
    </form>
</body>
</html>
