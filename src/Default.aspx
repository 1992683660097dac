<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="_Default" %>
<!DOCTYPE html>
<html dir="rtl" lang="fa">
<head runat="server">
    <meta charset="utf-8" />
    <title>فهرست مشاغل</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>فهرست مشاغل</h1>
        <p><a href="inputFile.aspx">ثبت اطلاعات شرکت</a> | <a href="in-admin">ورود مدیران</a> | <a href="Terms_and_Conditions.aspx">قوانین و مقررات</a></p>
    </form>
</body>
</html>
