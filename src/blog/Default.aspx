<%@ Page Language="C#" AutoEventWireup="true" Inherits="_Default" %>
<!DOCTYPE html>
<html dir="rtl" lang="fa">
<head runat="server">
    <meta charset="utf-8" />
    <title>بررسی وبلاگ</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>بررسی وبلاگ</h1>
    </form>
</body>
</html>
