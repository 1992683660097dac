/*
 * These tests drive the public entry form inputFile.aspx. They check how the mainland, country,
 * city and group lists cascade, then save companies with uploads. Afterwards they check the tables
 * and image files the save writes. JpegSize reads a JPEG's size and is also used by AdminTests.
 */
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class CompanyEntryTests
{
    readonly Site site = new Site();
    /// <summary>
    /// The sample images are read once, when the class is first used.
    /// </summary>
    static readonly byte[] Banner = File.ReadAllBytes(Path.Combine(Site.Root, "tests/data/banner.jpg"));
    static readonly byte[] Logo = File.ReadAllBytes(Path.Combine(Site.Root, "tests/data/logo.jpg"));

    /// <summary>
    /// Unlike the AdminTests version, `[^&lt;]+` skips options with empty text.
    /// </summary>
    static string Options(string html, string list) =>
        string.Join(",", Regex.Matches(Regex.Match(html, "<select name=\"" + list + "\"[\\s\\S]*?</select>").Value, ">([^<]+)</option>").Select(m => m.Groups[1].Value));

    /// <summary>
    /// Joins the labels of the keyword checkbox list, in page order.
    /// </summary>
    static string Keywords(string html) =>
        string.Join(",", Regex.Matches(html, "<label for=\"CHKValtanorKeyword_\\d+\">([^<]+)</label>").Select(m => m.Groups[1].Value));

    /// <summary>
    /// Walks the JPEG segments from offset 2, past the start marker. Each segment's big-endian
    /// length at i+2..i+3 counts the length bytes but not the marker, so a length of 16 at offset 2
    /// moves to 20. The walk stops at the first marker from 0xC0 to 0xC3, where height sits at
    /// i+5..i+6 and width at i+7..i+8. It returns (width, height). A file with no such marker runs
    /// past the array and throws IndexOutOfRangeException.
    /// </summary>
    public static (int Width, int Height) JpegSize(byte[] jpeg)
    {
        for (int i = 2; ; i += 2 + (jpeg[i + 2] << 8 | jpeg[i + 3]))
            if (jpeg[i + 1] >= 0xC0 && jpeg[i + 1] <= 0xC3) return (jpeg[i + 7] << 8 | jpeg[i + 8], jpeg[i + 5] << 8 | jpeg[i + 6]);
    }

    [Fact]
    public void ListsCascadeFromMainlandToCityAndFromGroupToKeywords()
    {
        var page = site.Get("inputFile.aspx");
        Assert.Equal("آسیا,اروپا", Options(page.Html, "Dropmainland"));
        Assert.Equal("ایران,ترکیه", Options(page.Html, "Dropcountry"));
        Assert.Equal("تهران,اصفهان", Options(page.Html, "DropCity"));
        Assert.Equal("غذای ایرانی,فست فود,کافه", Keywords(page.Html));

        // Choosing mainland 2 reloads both the country and city lists.
        var europe = site.Postback("inputFile.aspx", page.Html, new() { ["Dropmainland"] = "2" }, "Dropmainland");
        Assert.Equal("آلمان", Options(europe.Html, "Dropcountry"));
        Assert.Equal("برلین", Options(europe.Html, "DropCity"));

        // Each cascade post starts from the first page, so the posts don't depend on one another.
        var turkey = site.Postback("inputFile.aspx", page.Html, new() { ["Dropmainland"] = "1", ["Dropcountry"] = "2" }, "Dropcountry");
        Assert.Equal("استانبول", Options(turkey.Html, "DropCity"));

        var hotels = site.Postback("inputFile.aspx", page.Html, new() { ["DrpCompanyInfGroupID"] = "2" }, "DrpCompanyInfGroupID");
        Assert.Equal("هتل آپارتمان,هتل پنج ستاره", Keywords(hotels.Html));
    }

    /// <summary>
    /// Fills every required field of the form; Button1 is the save button.
    /// </summary>
    Dictionary<string, string> Company(string name) => new()
    {
        ["Dropmainland"] = "1", ["Dropcountry"] = "1", ["DropCity"] = "2", ["DrpCompanyInfGroupID"] = "1",
        ["TXTCompanyInfName"] = name, ["TXTCompanyInfAbout"] = "about us", ["TXTCompanyInfTel"] = "021-1234", ["Button1"] = "ثبت",
    };

    [Fact]
    public void SaveStoresTheCompanyWithAllItsParts()
    {
        string name = "Company " + Guid.NewGuid();
        var fields = Company(name);
        // Checkbox list items post as name$index, with the keyword id as the value; indexes 0 and
        // 2 carry ids 1 and 3.
        fields["CHKValtanorKeyword$0"] = "1";
        fields["CHKValtanorKeyword$2"] = "3";
        fields["CHKCompanyInfDayTime1"] = "on";
        fields["DrpCompanyInfDayTime1From"] = "09:00";
        fields["DrpCompanyInfDayTime1To"] = "17:00";
        fields["CHKCompanyInfDayTime3"] = "on";
        fields["TXTInsta"] = "insta/shop";
        fields["TXTTelegram"] = "t.me/shop";
        fields["TXTLinkdin"] = "linkedin/shop";
        // Reads the highest code before the save. The new company must get that code plus one, or
        // 100 when the table is empty and max gives DBNull.
        var codes = Site.Sql("select max(CompanyInfCode) from ValtanorCompanyInf").Rows[0][0];
        var page = site.Get("inputFile.aspx");

        var saved = site.Postback("inputFile.aspx", page.Html, fields, "",
            ("FileUploadBannerUp", "banner.jpg", "image/jpeg", Banner), ("FileUploadLogo", "logo.jpg", "image/jpeg", Logo));

        Assert.Contains("اطلاعات ثبت شد", saved.Html);
        var company = Site.Sql("select * from ValtanorCompanyInf where CompanyInfName=@p0", name).Rows[0];
        string id = company["CompanyInfID"].ToString();
        Assert.Equal(codes is DBNull ? 100 : Convert.ToInt32(codes) + 1, Convert.ToInt32(company["CompanyInfCode"]));
        Assert.Equal("999", company["CompanyInfRating"].ToString());
        Assert.Equal("1", company["CompanyInfMainLandID"].ToString());
        Assert.Equal("2", company["CompanyInfCityID"].ToString());
        Assert.Equal("about us", company["CompanyInfAbout"].ToString());
        var images = Site.Sql("select ValtanorCompanyInfImageType,ValtanorCompanyInfImageFile from ValtanorCompanyInfImage where ValtanorCompanyInfID=@p0 order by ValtanorCompanyInfImageType", id);
        // The save must write one image row of type 0 and one of type 1.
        Assert.Equal(new[] { "0", "1" }, images.Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()));
        // The logo must be resized to 150×150 and the banner to 1000×320, both named by the
        // company id. No copy may remain in Temp.
        Assert.Equal((150, 150), JpegSize(File.ReadAllBytes(Path.Combine(Site.Root, "src/List_Images/Logo", id + ".jpg"))));
        Assert.Equal((1000, 320), JpegSize(File.ReadAllBytes(Path.Combine(Site.Root, "src/List_Images/Up", id + ".jpg"))));
        Assert.False(File.Exists(Path.Combine(Site.Root, "src/List_Images/Temp", id + ".jpg")));
        Assert.Equal("0,1,4", string.Join(",", Site.Sql("select ValtanorCompanyInfSocialType from ValtanorCompanyInfSocial where ValtanorCompanyInfID=@p0 order by 1", id).Rows.Cast<System.Data.DataRow>().Select(r => r[0])));
        Assert.Equal(2, Site.Sql("select * from ValtanorCompanyInfstatistics where ValtanorCompanyInfID=@p0", id).Rows.Count);
        Assert.Equal("1,3", string.Join(",", Site.Sql("select ValtanorKeywordCoID from ValtanorKeywordCoInf where ValtanorKeywordNameID=@p0 order by 1", id).Rows.Cast<System.Data.DataRow>().Select(r => r[0])));
        var days = Site.Sql("select CoInfDayTime,CoInfDayTimeStart,CoInfDayTimeEnd from ValtanorCoInfDayTime where CoInfDayTimeCoID=@p0 order by 1", id);
        // Day 1 is stored with its posted times. Day 3 is checked without times and is stored as
        // 08:00 to 08:00. Days not checked get no row.
        Assert.Equal("1 09:00 17:00|3 08:00 08:00", string.Join("|", days.Rows.Cast<System.Data.DataRow>().Select(r => string.Join(" ", r.ItemArray))));
    }

    [Theory]
    [InlineData("logo.jpg", "image/jpeg", "اندازه فایل از اندازه مورد نظر کوچکتر می باشد")]
    [InlineData("banner.png", "image/png", "فرمت فایل مناسب نیست")]
    public void AWrongBannerGivesItsMessageAndStoresNoImage(string file, string type, string message)
    {
        string name = "Company " + Guid.NewGuid();
        var saved = site.Postback("inputFile.aspx", site.Get("inputFile.aspx").Html, Company(name), "", ("FileUploadBannerUp", file, type, Logo));
        Assert.Contains(message, saved.Html);
        // The company row is still saved when the banner fails, but no image rows are.
        string id = Site.Sql("select CompanyInfID from ValtanorCompanyInf where CompanyInfName=@p0", name).Rows[0][0].ToString();
        Assert.Empty(Site.Sql("select * from ValtanorCompanyInfImage where ValtanorCompanyInfID=@p0", id).Rows);
    }
}
