<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="confirm.aspx.cs" Inherits="confirm" %>
<!DOCTYPE html>
<html dir="rtl" lang="fa">
<head runat="server">
    <meta charset="utf-8" />
    <title>تائید ایمیل</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>تائید ایمیل</h1>
        <asp:Literal ID="Literal1" runat="server" />
    </form>
</body>
</html>
