<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="step2.aspx.cs" Inherits="step2" %>
<%@ Register Assembly="CuteEditor" Namespace="CuteEditor" TagPrefix="CE" %>
<!DOCTYPE html>
<html dir="rtl" lang="fa">
<head runat="server">
    <meta charset="utf-8" />
    <title>ثبت تامین کننده</title>
    <script type="text/javascript">
        // Offers the customers whose "name lastname****id" holds what is typed (page method GetCompletionList).
        function complete(prefix) {
            fetch('step2.aspx/GetCompletionList', { method: 'POST', headers: { 'Content-Type': 'application/json; charset=utf-8' }, body: JSON.stringify({ prefixText: prefix, count: 10 }) })
                .then(function (r) { return r.json(); })
                .then(function (r) {
                    var list = document.getElementById('customers');
                    list.innerHTML = '';
                    r.d.forEach(function (c) { var o = document.createElement('option'); o.value = c; list.appendChild(o); });
                });
        }
        function printpage(url) { window.open(url, '_blank'); }
        // Before the form posts, writes an uploaded background ("id$path" in hndOrginalBackground) into
        // hndBackground as BtnSave_Click reads it: "!" and eleven "!"-separated fields, the logo position as field 10.
        window.addEventListener('load', function () {
            document.getElementById('Form1').addEventListener('submit', function () {
                var background = document.getElementById('hndOrginalBackground').value;
                if (background == '') return;
                var fields = background.split('$').concat(['', '', '', '', '', '', '', '', document.getElementById('logoPosition').value]);
                document.getElementById('hndBackground').value = '!' + fields.join('!');
            });
        });
    </script>
</head>
<body>
    <form id="Form1" runat="server" enctype="multipart/form-data">
        <asp:ScriptManager ID="ScriptManagerCompanyAdd" runat="server" EnablePageMethods="true" />
        <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate>در حال انجام...</ProgressTemplate></asp:UpdateProgress>
        <h1>ثبت تامین کننده</h1>
        <p>کاربر: <asp:Label ID="lblName" runat="server" /> (<asp:Label ID="lblNamee" runat="server" />)
            <a href="exit-admin">خروج</a> <asp:Button ID="btnPdf" runat="server" Text="چاپ" /></p>
        <asp:HiddenField ID="IsSla" runat="server" />
        <asp:HiddenField ID="hod_TypeID" runat="server" />
        <asp:HiddenField ID="HF_CompanyInf" runat="server" Value="0" />
        <asp:HiddenField ID="HF_Cus" runat="server" />
        <asp:HiddenField ID="hdnlogo" runat="server" />
        <asp:HiddenField ID="HFImgLogo" runat="server" />
        <asp:HiddenField ID="hndBackground" runat="server" />
        <asp:HiddenField ID="hndOrginalBackground" runat="server" />
        <asp:SqlDataSource ID="SqlDataSourceCountry" runat="server" ConnectionString="<%$ ConnectionStrings:cnn %>"
            SelectCommand="select ValtanorcountryID,ValtanorcountryName from Valtanorcountry order by ValtanorcountryIndex" />
        <asp:SqlDataSource ID="SqlDataSourceGroup" runat="server" ConnectionString="<%$ ConnectionStrings:cnn %>"
            SelectCommand="select ValtanorgroupID,ValtanorgroupName from Valtanorgroup order by ValtanorgroupIndex" />
        <asp:SqlDataSource ID="SqlDataSourceCompany" runat="server" ConnectionString="<%$ ConnectionStrings:cnn %>"
            SelectCommand="select ValtanorCompanyInfId,ValtanorCompanyInfName from ValtanorCompanyInfTbl" />
        <asp:SqlDataSource ID="SqlDataSourceProvider" runat="server" ConnectionString="<%$ ConnectionStrings:cnn %>"
            SelectCommand="select ValtanorProviderId,ValtanorProviderFirstName from ValtanorProvider order by ValtanorProviderId" />
        <table>
            <tr><td>تامین کننده</td><td><asp:DropDownList ID="drpProvider" runat="server" AppendDataBoundItems="true" DataSourceID="SqlDataSourceProvider"
                DataTextField="ValtanorProviderFirstName" DataValueField="ValtanorProviderId" onchange="document.getElementById('HF_CompanyInf').value = this.value;"><asp:ListItem Text="تامین کننده جدید" Value="0" /></asp:DropDownList></td></tr>
            <tr><td>شرکت</td><td><asp:DropDownList ID="drpCompanyInf" runat="server" AutoPostBack="true" AppendDataBoundItems="true" DataSourceID="SqlDataSourceCompany"
                DataTextField="ValtanorCompanyInfName" DataValueField="ValtanorCompanyInfId" OnSelectedIndexChanged="drpCompanyInf_SelectedIndexChanged"><asp:ListItem Text="" Value="0" /></asp:DropDownList></td></tr>
            <tr><td>مشتری</td><td><asp:TextBox ID="txtname" runat="server" list="customers" autocomplete="off" onkeyup="complete(this.value)" /><datalist id="customers"></datalist></td></tr>
            <tr><td>کشور</td><td><asp:DropDownList ID="Dropcountry" runat="server" AutoPostBack="true" AppendDataBoundItems="true" DataSourceID="SqlDataSourceCountry"
                DataTextField="ValtanorcountryName" DataValueField="ValtanorcountryID" OnSelectedIndexChanged="Dropcountry_SelectedIndexChanged"><asp:ListItem Text="کشور را انتخاب کنید...." Value="0" /></asp:DropDownList></td></tr>
            <tr><td>استان</td><td><asp:DropDownList ID="Dropmainland" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Dropmainland_SelectedIndexChanged" /></td></tr>
            <tr><td>شهر</td><td><asp:DropDownList ID="DropCity" runat="server" /></td></tr>
            <tr><td>گروه</td><td><asp:DropDownList ID="DrpCompanyInfGroupID" runat="server" DataSourceID="SqlDataSourceGroup" DataTextField="ValtanorgroupName" DataValueField="ValtanorgroupID" /></td></tr>
            <tr><td><asp:Label ID="Label2" runat="server" Text="نام" /></td><td><asp:TextBox ID="TXTCompanyInfName" runat="server" /></td></tr>
            <tr><td>درباره</td><td><CE:Editor ID="TXTCompanyInfAbout" runat="server" /></td></tr>
            <tr><td>خدمات</td><td><CE:Editor ID="TXTCompanyInfServices" runat="server" /></td></tr>
            <tr><td>معرفی کوتاه</td><td><asp:TextBox ID="TXTCompanyInfShortAbout" runat="server" /></td></tr>
            <tr><td>نشانی</td><td><asp:TextBox ID="TXTCompanyInfAddress" runat="server" /></td></tr>
            <tr><td>تلفن</td><td><asp:TextBox ID="TXTCompanyInfTel" runat="server" /></td></tr>
            <tr><td>نشانی انگلیسی</td><td><asp:TextBox ID="TXTCompanyInfAddressen" runat="server" /></td></tr>
            <tr><td>فکس</td><td><asp:TextBox ID="TXTCompanyInfFax" runat="server" /></td></tr>
            <tr><td>وب سایت</td><td><asp:TextBox ID="TXTCompanyInfUrl" runat="server" /></td></tr>
            <tr><td>ایمیل</td><td><asp:TextBox ID="TXTCompanyInfEmail" runat="server" /></td></tr>
            <tr><td>تاریخ</td><td><asp:TextBox ID="txtFrom" runat="server" /> تا <asp:TextBox ID="txtDateFrom" runat="server" />
                <table id="tableFromDate" runat="server">
                    <tr><td>تاریخ شمسی: <asp:TextBox ID="linkFromdate" runat="server" /></td></tr>
                    <tr><td><asp:Calendar ID="calFromShamsi" runat="server" OnSelectionChanged="calFromShamsi_SelectionChanged" /></td></tr>
                </table></td></tr>
            <tr><td>لوگو</td><td><asp:FileUpload ID="FileUploadLogoCompanyInf" runat="server" /> <asp:Button ID="btnSaveFile" runat="server" Text="بارگذاری لوگو" OnClick="btnSaveFile_Click" /></td></tr>
            <tr><td>تصویر زمینه</td><td><asp:FileUpload ID="FileUploadBakgroundCompanyInf" runat="server" /> <asp:Button ID="btnSaveBackgroundFile" runat="server" Text="بارگذاری تصویر زمینه" OnClick="btnSaveBackgroundFile_Click" />
                جای لوگو <select id="logoPosition" name="logoPosition"><option value="h">أفقی</option><option value="v">عمودی</option></select></td></tr>
        </table>
        <asp:Button ID="BtnSave" runat="server" Text="ثبت" OnClick="BtnSave_Click" />
        <asp:Label ID="LBLmessage" runat="server" ForeColor="Red" />
        <asp:Label ID="LblMessageAdd" runat="server" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:cnn %>" />
        <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" />
    </form>
</body>
</html>
