<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="error.aspx.cs" Inherits="error" %>
<!DOCTYPE html>
<html dir="rtl" lang="fa">
<head runat="server">
    <meta charset="utf-8" />
    <title>خطا در انجام درخواست</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>خطا در انجام درخواست</h1>
        <p>درخواست شما انجام نشد. لطفا دوباره تلاش کنید.</p>
    </form>
</body>
</html>
