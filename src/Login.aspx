<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="Login" %>
<!DOCTYPE html>
<html dir="rtl" lang="fa">
<head runat="server">
    <meta charset="utf-8" />
    <title>ورود مدیران</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>ورود مدیران</h1>
        <p>نام کاربری: <asp:TextBox ID="txtUser" runat="server" /></p>
        <p>رمز عبور: <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
        <asp:Button ID="btnLogin" runat="server" Text="ورود" OnClick="btnLogin_Click" />
        <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
    </form>
</body>
</html>
