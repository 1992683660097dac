<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default2.aspx.cs" Inherits="Default2" %>
<!DOCTYPE html>
<html dir="rtl" lang="fa">
<head runat="server">
    <meta charset="utf-8" />
    <title>صفحه نمونه</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>صفحه نمونه</h1>
    </form>
</body>
</html>
