<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SignUpMail.aspx.cs" Inherits="RegistrationConfirmationPage" %>
<!DOCTYPE html>
<html dir="rtl" lang="fa">
<head runat="server">
    <meta charset="utf-8" />
    <title>ارسال ایمیل تائید ثبت نام</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>ارسال ایمیل تائید ثبت نام</h1>
        <p>ایمیل تائید و فعال سازی اطلاعات ارسال شد.</p>
        <asp:Literal ID="Literal1" runat="server" />
    </form>
</body>
</html>
