<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="confirm.aspx.cs" Inherits="blog_confirm" %>
<!DOCTYPE html>
<html dir="rtl" lang="fa">
<head runat="server">
    <meta charset="utf-8" />
    <title>فعال سازی حساب</title>
    <script type="text/javascript">
        // Shows html in the alert box for ms milliseconds.
        function noTopbarAlert(html, ms) {
            var box = document.getElementById('alertBox');
            box.innerHTML = html;
            box.style.display = 'block';
            setTimeout(function () { box.style.display = 'none'; }, ms);
        }
        // Shows the message in red in the alert box.
        function danger_S(message) {
            var box = document.getElementById('alertBox');
            box.textContent = message;
            box.style.color = 'red';
            box.style.display = 'block';
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h1>فعال سازی حساب</h1>
        <div id="alertBox" style="display: none"></div>
        <asp:Literal ID="Literal1" runat="server" />
    </form>
</body>
</html>
