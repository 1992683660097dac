<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="inputFile.aspx.cs" Inherits="inputFile" %>
<%@ Register Assembly="CuteEditor" Namespace="CuteEditor" TagPrefix="CE" %>
<!DOCTYPE html>
<html dir="rtl" lang="fa">
<head runat="server">
    <meta charset="utf-8" />
    <title>ثبت اطلاعات شرکت</title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <h1>ثبت اطلاعات شرکت</h1>
        <table>
            <tr><td>قاره</td><td><asp:DropDownList ID="Dropmainland" runat="server" AutoPostBack="true" DataTextField="ValtanormainlandName" DataValueField="ValtanormainlandID" OnSelectedIndexChanged="Dropmainland_SelectedIndexChanged" /></td></tr>
            <tr><td>کشور</td><td><asp:DropDownList ID="Dropcountry" runat="server" AutoPostBack="true" DataTextField="ValtanorcountryName" DataValueField="ValtanorcountryID" OnSelectedIndexChanged="Dropcountry_SelectedIndexChanged" /></td></tr>
            <tr><td>شهر</td><td><asp:DropDownList ID="DropCity" runat="server" DataTextField="ValtanorCityName" DataValueField="ValtanorCityID" /></td></tr>
            <tr><td>گروه</td><td><asp:DropDownList ID="DrpCompanyInfGroupID" runat="server" AutoPostBack="true" DataTextField="ValtanorgroupName" DataValueField="ValtanorgroupID" OnSelectedIndexChanged="DrpCompanyInfGroupID_SelectedIndexChanged" /></td></tr>
            <tr><td>کلید واژه ها</td><td><asp:CheckBoxList ID="CHKValtanorKeyword" runat="server" DataTextField="ValtanorKeywordName" DataValueField="ValtanorKeywordID" /></td></tr>
            <tr><td>نام شرکت</td><td><asp:TextBox ID="TXTCompanyInfName" runat="server" /></td></tr>
            <tr><td>درباره شرکت</td><td><CE:Editor ID="TXTCompanyInfAbout" runat="server" /></td></tr>
            <tr><td>خدمات</td><td><CE:Editor ID="TXTCompanyInfServices" runat="server" /></td></tr>
            <tr><td>معرفی کوتاه</td><td><asp:TextBox ID="TXTCompanyInfShortAbout" runat="server" /></td></tr>
            <tr><td>تلفن</td><td><asp:TextBox ID="TXTCompanyInfTel" runat="server" /></td></tr>
            <tr><td>فکس</td><td><asp:TextBox ID="TXTCompanyInfFax" runat="server" /></td></tr>
            <tr><td>نشانی</td><td><asp:TextBox ID="TXTCompanyInfAddress" runat="server" /></td></tr>
            <tr><td>نشانی انگلیسی</td><td><asp:TextBox ID="TXTCompanyInfAddressen" runat="server" /></td></tr>
            <tr><td>ایمیل</td><td><asp:TextBox ID="TXTCompanyInfEmail" runat="server" /></td></tr>
            <tr><td>وب سایت</td><td><asp:TextBox ID="TXTCompanyInfUrl" runat="server" /></td></tr>
            <tr><td>ویدئو</td><td><asp:TextBox ID="TXTCompanyInfVideo" runat="server" /></td></tr>
            <tr><td>کلمات کلیدی</td><td><asp:TextBox ID="TXTCompanyInfKeyword" runat="server" /></td></tr>
            <tr><td>توضیحات</td><td><asp:TextBox ID="TXTCompanyInfDesc" runat="server" /></td></tr>
            <tr><td>نقشه گوگل</td><td><asp:TextBox ID="TXTGoogleMap" runat="server" /></td></tr>
            <tr><td>رتبه</td><td><asp:TextBox ID="TXTCompanyInfRating" runat="server" /></td></tr>
            <tr><td>بنر (1000 × 320)</td><td><asp:FileUpload ID="FileUploadBannerUp" runat="server" /> توضیح: <asp:TextBox ID="TXTFileUploadBannerUp" runat="server" /></td></tr>
            <tr><td>لوگو (150 × 150)</td><td><asp:FileUpload ID="FileUploadLogo" runat="server" /> توضیح: <asp:TextBox ID="TXTFileUploadLogo" runat="server" /></td></tr>
            <tr><td>تصویر گالری 1 (732 × 355)</td><td><asp:FileUpload ID="FileUploadimg1" runat="server" /> توضیح: <asp:TextBox ID="TXTFileUploadimg1" runat="server" /></td></tr>
            <tr><td>تصویر گالری 2 (732 × 355)</td><td><asp:FileUpload ID="FileUploadimg2" runat="server" /> توضیح: <asp:TextBox ID="TXTFileUploadimg2" runat="server" /></td></tr>
            <tr><td>تصویر گروه (370 × 293)</td><td><asp:FileUpload ID="FileUploadimgGroup" runat="server" /> توضیح: <asp:TextBox ID="TXTFileUploadimgGroup" runat="server" /></td></tr>
            <tr><td>اینستاگرام</td><td><asp:TextBox ID="TXTInsta" runat="server" /></td></tr>
            <tr><td>تلگرام</td><td><asp:TextBox ID="TXTTelegram" runat="server" /></td></tr>
            <tr><td>فیس بوک</td><td><asp:TextBox ID="TXTFaceBook" runat="server" /></td></tr>
            <tr><td>توییتر</td><td><asp:TextBox ID="TXTtwitter" runat="server" /></td></tr>
            <tr><td>لینکدین</td><td><asp:TextBox ID="TXTLinkdin" runat="server" /></td></tr>
            <tr><td><asp:CheckBox ID="CHKCompanyInfDayTime1" runat="server" Text="شنبه" /></td>
                <td>از <asp:DropDownList ID="DrpCompanyInfDayTime1From" runat="server"><asp:ListItem>08:00</asp:ListItem><asp:ListItem>09:00</asp:ListItem><asp:ListItem>10:00</asp:ListItem><asp:ListItem>11:00</asp:ListItem><asp:ListItem>12:00</asp:ListItem><asp:ListItem>13:00</asp:ListItem><asp:ListItem>14:00</asp:ListItem><asp:ListItem>15:00</asp:ListItem><asp:ListItem>16:00</asp:ListItem><asp:ListItem>17:00</asp:ListItem><asp:ListItem>18:00</asp:ListItem><asp:ListItem>19:00</asp:ListItem><asp:ListItem>20:00</asp:ListItem></asp:DropDownList>
                تا <asp:DropDownList ID="DrpCompanyInfDayTime1To" runat="server"><asp:ListItem>08:00</asp:ListItem><asp:ListItem>09:00</asp:ListItem><asp:ListItem>10:00</asp:ListItem><asp:ListItem>11:00</asp:ListItem><asp:ListItem>12:00</asp:ListItem><asp:ListItem>13:00</asp:ListItem><asp:ListItem>14:00</asp:ListItem><asp:ListItem>15:00</asp:ListItem><asp:ListItem>16:00</asp:ListItem><asp:ListItem>17:00</asp:ListItem><asp:ListItem>18:00</asp:ListItem><asp:ListItem>19:00</asp:ListItem><asp:ListItem>20:00</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td><asp:CheckBox ID="CHKCompanyInfDayTime2" runat="server" Text="یکشنبه" /></td>
                <td>از <asp:DropDownList ID="DrpCompanyInfDayTime2From" runat="server"><asp:ListItem>08:00</asp:ListItem><asp:ListItem>09:00</asp:ListItem><asp:ListItem>10:00</asp:ListItem><asp:ListItem>11:00</asp:ListItem><asp:ListItem>12:00</asp:ListItem><asp:ListItem>13:00</asp:ListItem><asp:ListItem>14:00</asp:ListItem><asp:ListItem>15:00</asp:ListItem><asp:ListItem>16:00</asp:ListItem><asp:ListItem>17:00</asp:ListItem><asp:ListItem>18:00</asp:ListItem><asp:ListItem>19:00</asp:ListItem><asp:ListItem>20:00</asp:ListItem></asp:DropDownList>
                تا <asp:DropDownList ID="DrpCompanyInfDayTime2To" runat="server"><asp:ListItem>08:00</asp:ListItem><asp:ListItem>09:00</asp:ListItem><asp:ListItem>10:00</asp:ListItem><asp:ListItem>11:00</asp:ListItem><asp:ListItem>12:00</asp:ListItem><asp:ListItem>13:00</asp:ListItem><asp:ListItem>14:00</asp:ListItem><asp:ListItem>15:00</asp:ListItem><asp:ListItem>16:00</asp:ListItem><asp:ListItem>17:00</asp:ListItem><asp:ListItem>18:00</asp:ListItem><asp:ListItem>19:00</asp:ListItem><asp:ListItem>20:00</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td><asp:CheckBox ID="CHKCompanyInfDayTime3" runat="server" Text="دوشنبه" /></td>
                <td>از <asp:DropDownList ID="DrpCompanyInfDayTime3From" runat="server"><asp:ListItem>08:00</asp:ListItem><asp:ListItem>09:00</asp:ListItem><asp:ListItem>10:00</asp:ListItem><asp:ListItem>11:00</asp:ListItem><asp:ListItem>12:00</asp:ListItem><asp:ListItem>13:00</asp:ListItem><asp:ListItem>14:00</asp:ListItem><asp:ListItem>15:00</asp:ListItem><asp:ListItem>16:00</asp:ListItem><asp:ListItem>17:00</asp:ListItem><asp:ListItem>18:00</asp:ListItem><asp:ListItem>19:00</asp:ListItem><asp:ListItem>20:00</asp:ListItem></asp:DropDownList>
                تا <asp:DropDownList ID="DrpCompanyInfDayTime3To" runat="server"><asp:ListItem>08:00</asp:ListItem><asp:ListItem>09:00</asp:ListItem><asp:ListItem>10:00</asp:ListItem><asp:ListItem>11:00</asp:ListItem><asp:ListItem>12:00</asp:ListItem><asp:ListItem>13:00</asp:ListItem><asp:ListItem>14:00</asp:ListItem><asp:ListItem>15:00</asp:ListItem><asp:ListItem>16:00</asp:ListItem><asp:ListItem>17:00</asp:ListItem><asp:ListItem>18:00</asp:ListItem><asp:ListItem>19:00</asp:ListItem><asp:ListItem>20:00</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td><asp:CheckBox ID="CHKCompanyInfDayTime4" runat="server" Text="سه شنبه" /></td>
                <td>از <asp:DropDownList ID="DrpCompanyInfDayTime4From" runat="server"><asp:ListItem>08:00</asp:ListItem><asp:ListItem>09:00</asp:ListItem><asp:ListItem>10:00</asp:ListItem><asp:ListItem>11:00</asp:ListItem><asp:ListItem>12:00</asp:ListItem><asp:ListItem>13:00</asp:ListItem><asp:ListItem>14:00</asp:ListItem><asp:ListItem>15:00</asp:ListItem><asp:ListItem>16:00</asp:ListItem><asp:ListItem>17:00</asp:ListItem><asp:ListItem>18:00</asp:ListItem><asp:ListItem>19:00</asp:ListItem><asp:ListItem>20:00</asp:ListItem></asp:DropDownList>
                تا <asp:DropDownList ID="DrpCompanyInfDayTime4To" runat="server"><asp:ListItem>08:00</asp:ListItem><asp:ListItem>09:00</asp:ListItem><asp:ListItem>10:00</asp:ListItem><asp:ListItem>11:00</asp:ListItem><asp:ListItem>12:00</asp:ListItem><asp:ListItem>13:00</asp:ListItem><asp:ListItem>14:00</asp:ListItem><asp:ListItem>15:00</asp:ListItem><asp:ListItem>16:00</asp:ListItem><asp:ListItem>17:00</asp:ListItem><asp:ListItem>18:00</asp:ListItem><asp:ListItem>19:00</asp:ListItem><asp:ListItem>20:00</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td><asp:CheckBox ID="CHKCompanyInfDayTime5" runat="server" Text="چهارشنبه" /></td>
                <td>از <asp:DropDownList ID="DrpCompanyInfDayTime5From" runat="server"><asp:ListItem>08:00</asp:ListItem><asp:ListItem>09:00</asp:ListItem><asp:ListItem>10:00</asp:ListItem><asp:ListItem>11:00</asp:ListItem><asp:ListItem>12:00</asp:ListItem><asp:ListItem>13:00</asp:ListItem><asp:ListItem>14:00</asp:ListItem><asp:ListItem>15:00</asp:ListItem><asp:ListItem>16:00</asp:ListItem><asp:ListItem>17:00</asp:ListItem><asp:ListItem>18:00</asp:ListItem><asp:ListItem>19:00</asp:ListItem><asp:ListItem>20:00</asp:ListItem></asp:DropDownList>
                تا <asp:DropDownList ID="DrpCompanyInfDayTime5To" runat="server"><asp:ListItem>08:00</asp:ListItem><asp:ListItem>09:00</asp:ListItem><asp:ListItem>10:00</asp:ListItem><asp:ListItem>11:00</asp:ListItem><asp:ListItem>12:00</asp:ListItem><asp:ListItem>13:00</asp:ListItem><asp:ListItem>14:00</asp:ListItem><asp:ListItem>15:00</asp:ListItem><asp:ListItem>16:00</asp:ListItem><asp:ListItem>17:00</asp:ListItem><asp:ListItem>18:00</asp:ListItem><asp:ListItem>19:00</asp:ListItem><asp:ListItem>20:00</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td><asp:CheckBox ID="CHKCompanyInfDayTime6" runat="server" Text="پنج شنبه" /></td>
                <td>از <asp:DropDownList ID="DrpCompanyInfDayTime6From" runat="server"><asp:ListItem>08:00</asp:ListItem><asp:ListItem>09:00</asp:ListItem><asp:ListItem>10:00</asp:ListItem><asp:ListItem>11:00</asp:ListItem><asp:ListItem>12:00</asp:ListItem><asp:ListItem>13:00</asp:ListItem><asp:ListItem>14:00</asp:ListItem><asp:ListItem>15:00</asp:ListItem><asp:ListItem>16:00</asp:ListItem><asp:ListItem>17:00</asp:ListItem><asp:ListItem>18:00</asp:ListItem><asp:ListItem>19:00</asp:ListItem><asp:ListItem>20:00</asp:ListItem></asp:DropDownList>
                تا <asp:DropDownList ID="DrpCompanyInfDayTime6To" runat="server"><asp:ListItem>08:00</asp:ListItem><asp:ListItem>09:00</asp:ListItem><asp:ListItem>10:00</asp:ListItem><asp:ListItem>11:00</asp:ListItem><asp:ListItem>12:00</asp:ListItem><asp:ListItem>13:00</asp:ListItem><asp:ListItem>14:00</asp:ListItem><asp:ListItem>15:00</asp:ListItem><asp:ListItem>16:00</asp:ListItem><asp:ListItem>17:00</asp:ListItem><asp:ListItem>18:00</asp:ListItem><asp:ListItem>19:00</asp:ListItem><asp:ListItem>20:00</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td><asp:CheckBox ID="CHKCompanyInfDayTime7" runat="server" Text="جمعه" /></td>
                <td>از <asp:DropDownList ID="DrpCompanyInfDayTime7From" runat="server"><asp:ListItem>08:00</asp:ListItem><asp:ListItem>09:00</asp:ListItem><asp:ListItem>10:00</asp:ListItem><asp:ListItem>11:00</asp:ListItem><asp:ListItem>12:00</asp:ListItem><asp:ListItem>13:00</asp:ListItem><asp:ListItem>14:00</asp:ListItem><asp:ListItem>15:00</asp:ListItem><asp:ListItem>16:00</asp:ListItem><asp:ListItem>17:00</asp:ListItem><asp:ListItem>18:00</asp:ListItem><asp:ListItem>19:00</asp:ListItem><asp:ListItem>20:00</asp:ListItem></asp:DropDownList>
                تا <asp:DropDownList ID="DrpCompanyInfDayTime7To" runat="server"><asp:ListItem>08:00</asp:ListItem><asp:ListItem>09:00</asp:ListItem><asp:ListItem>10:00</asp:ListItem><asp:ListItem>11:00</asp:ListItem><asp:ListItem>12:00</asp:ListItem><asp:ListItem>13:00</asp:ListItem><asp:ListItem>14:00</asp:ListItem><asp:ListItem>15:00</asp:ListItem><asp:ListItem>16:00</asp:ListItem><asp:ListItem>17:00</asp:ListItem><asp:ListItem>18:00</asp:ListItem><asp:ListItem>19:00</asp:ListItem><asp:ListItem>20:00</asp:ListItem></asp:DropDownList></td></tr>
        </table>
        <asp:Button ID="Button1" runat="server" Text="ثبت" OnClick="Button1_Click" />
        <asp:Label ID="Label2" runat="server" />
        <asp:Label ID="Label3" runat="server" ForeColor="Red" />
    </form>
</body>
</html>
