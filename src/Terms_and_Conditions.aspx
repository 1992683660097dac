<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Terms_and_Conditions.aspx.cs" Inherits="Terms_and_Conditions" %>
<!DOCTYPE html>
<html dir="rtl" lang="fa">
<head runat="server">
    <meta charset="utf-8" />
    <title>قوانین و مقررات</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>قوانین و مقررات</h1>
        <p>ثبت اطلاعات در این وب سایت به معنای پذیرش قوانین و مقررات آن است.</p>
    </form>
</body>
</html>
