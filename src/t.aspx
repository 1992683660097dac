<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="t.aspx.cs" Inherits="t" %>
<!DOCTYPE html>
<html dir="rtl" lang="fa">
<head runat="server">
    <meta charset="utf-8" />
    <title>صفحه آزمایشی</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>صفحه آزمایشی</h1>
    </form>
</body>
</html>
