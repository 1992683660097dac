<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="final.aspx.cs" Inherits="Final" %>
<!DOCTYPE html>
<html dir="rtl" lang="fa">
<head runat="server">
    <meta charset="utf-8" />
    <title>ثبت نهایی اطلاعات</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>ثبت نهایی اطلاعات</h1>
        <p>آگهی <asp:Label ID="Label1" runat="server" /> ثبت شد. لینک تائید به ایمیل شما ارسال گردید.</p>
    </form>
</body>
</html>
