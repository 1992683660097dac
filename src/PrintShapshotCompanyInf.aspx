<%@ Page Language="C#" %>
<!DOCTYPE html>
<html dir="rtl" lang="fa">
<head runat="server">
    <meta charset="utf-8" />
    <title>چاپ اطلاعات کاربر</title>
</head>
<body onload="window.print()">
    <form id="form1" runat="server">
        <h1>چاپ اطلاعات کاربر</h1>
        <%-- Only the signed-in user's own row: the id asked for must be the session's. --%>
        <asp:SqlDataSource ID="SqlDataSourceUser" runat="server" ConnectionString="<%$ ConnectionStrings:cnn %>"
            SelectCommand="select ValtanorUserID,ValtanorUserName,ValtanorUserFullName from ValtanorUserTbl where ValtanorUserID=@id and ValtanorUserID=@UserID">
            <SelectParameters>
                <asp:QueryStringParameter Name="id" QueryStringField="id" />
                <asp:SessionParameter Name="UserID" SessionField="UserID" />
            </SelectParameters>
        </asp:SqlDataSource>
        <asp:DetailsView ID="DetailsViewUser" runat="server" DataSourceID="SqlDataSourceUser" />
    </form>
</body>
</html>
