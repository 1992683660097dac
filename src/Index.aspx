<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="Index" %>
<!DOCTYPE html>
<html dir="rtl" lang="fa">
<head runat="server">
    <meta charset="utf-8" />
    <title>نتیجه ثبت</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>نتیجه ثبت</h1>
        <p><asp:Label ID="lblMessage" runat="server" /></p>
        <p><a href="step2.aspx">ثبت تامین کننده</a></p>
    </form>
</body>
</html>
