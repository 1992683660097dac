/*
 * These tests drive the admin page step2.aspx through a signed-in Site browser. SignIn posts the
 * in-admin login form and returns the page it lands on. Most tests then post that page's form back
 * with chosen fields and an event target. They check the returned HTML and the rows the site
 * wrote, read back with Site.Sql. Options and Field pull a list's option texts and an input's
 * decoded value out of the HTML. Saved providers get a fresh Guid name, so a query can't match
 * rows left in the shared database by other tests.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class AdminTests
{
    /// <summary>
    /// xUnit builds a new instance of the class for each test, so each test gets its own browser,
    /// cookies and sign-in.
    /// </summary>
    readonly Site site = new Site();

    /// <summary>Signs in through in-admin; returns step2.aspx as it then shows.</summary>
    string SignIn(string password = "admin")
    {
        // The login page is fetched first so that Postback can copy its hidden form fields into
        // the login post.
        var login = site.Get("in-admin");
        // Putting btnLogin among the fields makes the post count as a click on the login button;
        // the event target stays empty.
        return site.Postback("in-admin", login.Html, new() { ["txtUser"] = "admin", ["txtPassword"] = password, ["btnLogin"] = "ورود" }).Html;
    }

    /// <summary>
    /// Takes the first select with this name, up to its first closing tag, and joins its option
    /// texts with commas. Empty option texts are kept as empty entries. A placeholder plus one
    /// province gives two entries.
    /// </summary>
    static string Options(string html, string list) =>
        string.Join(",", Regex.Matches(Regex.Match(html, "<select name=\"" + list + "\"[\\s\\S]*?</select>").Value, ">([^<]*)</option>").Select(m => m.Groups[1].Value));

    /// <summary>
    /// Finds the first input tag with this name and returns its value attribute, HTML-decoded. A
    /// missing input or a missing value gives "".
    /// </summary>
    static string Field(string html, string name) =>
        WebUtility.HtmlDecode(Regex.Match(Regex.Match(html, "<input[^>]* name=\"" + name + "\"[^>]*>").Value, "value=\"([^\"]*)\"").Groups[1].Value);

    [Fact]
    public void Step2NeedsTheSignInAndTheSignInChecksThePassword()
    {
        // Address is the path after redirects, so without a sign-in the request is expected to end
        // on the login page.
        Assert.EndsWith("/in-admin", site.Get("step2.aspx").Address);
        Assert.Contains("نام کاربری یا رمز عبور اشتباه است", SignIn("wrong"));
        Assert.EndsWith("/in-admin", site.Get("step2.aspx").Address);
        string step2 = SignIn();
        Assert.Contains("مدیر سایت", step2);
        // The page HTML-encodes the quotes of the print call, so the test matches &quot;.
        Assert.Contains("printpage(&quot;PrintShapshotCompanyInf.aspx?id=1&quot;);", step2);
        Assert.Contains("admin", site.Get("PrintShapshotCompanyInf.aspx?id=1").Html);
        // Signing out through exit-admin ends the session, and step2 sends the browser back to the
        // login page.
        site.Get("exit-admin");
        Assert.EndsWith("/in-admin", site.Get("step2.aspx").Address);
    }

    [Fact]
    public void AForeignSessionMarkEndsAtExitAdmin()
    {
        // The admin is signed in on the test's own browser before the separate request is sent.
        SignIn();
        var request = new HttpRequestMessage(HttpMethod.Get, "step2.aspx");
        // With UseCookies off, this client sends only the Cookie header set by hand and none from
        // the signed-in browser.
        var http = new HttpClient(new HttpClientHandler { UseCookies = false }) { BaseAddress = new Uri(Site.Url) };
        request.Headers.Add("Cookie", "usernam=admin; passe=guess");
        // HttpClientHandler follows redirects, so the final request's path is where the site sent
        // the hand-made cookie.
        Assert.EndsWith("/exit-admin", http.Send(request).RequestMessage.RequestUri.AbsolutePath);
    }

    /// <summary>
    /// Each row leaves out exactly one input: country "0", an empty name, or an empty tel. The row
    /// gives the message the site must answer with.
    /// </summary>
    [Theory]
    [InlineData("0", "x", "1", "ثبت انجام نشد! نام شرکت خود را وارد کنید.")]
    [InlineData("1", "", "1", "ثبت انجام نشد! تعداد تردد در ماه وارد کنید.")]
    [InlineData("1", "x", "", "ثبت انجام نشد! نرخ تعداد تردد را وارد کنید.")]
    public void SaveNamesWhatIsMissing(string country, string name, string tel, string message)
    {
        string step2 = SignIn();
        // No event target is set; BtnSave among the fields is what marks the post as a save.
        var page = site.Postback("step2.aspx", step2, new() { ["Dropcountry"] = country, ["TXTCompanyInfName"] = name, ["TXTCompanyInfTel"] = tel, ["BtnSave"] = "ثبت" });
        Assert.Contains(message, page.Html);
    }

    /// <summary>
    /// Builds a complete set of fields for saving a provider. Callers add or override keys such as
    /// drpProvider, HF_CompanyInf, hod_TypeID or hndBackground.
    /// </summary>
    Dictionary<string, string> Provider(string name) => new()
    {
        ["Dropcountry"] = "1", ["DrpCompanyInfGroupID"] = "1", ["TXTCompanyInfName"] = name, ["TXTCompanyInfTel"] = "021-5555", ["BtnSave"] = "ثبت",
    };

    [Fact]
    public void ANewProviderIsSavedThenUpdatedWithItsLog()
    {
        string name = "Provider " + Guid.NewGuid();
        var saved = site.Postback("step2.aspx", SignIn(), Provider(name));
        // A successful new save is expected to redirect to /Index.
        Assert.EndsWith("/Index", saved.Address);
        Assert.Contains("تامین کننده جدید ثبت شد", saved.Html);
        var row = Site.Sql("select * from ValtanorProvider where ValtanorProviderFirstName=@p0", name).Rows[0];
        var persian = new System.Globalization.PersianCalendar();
        // The last regard date is expected as today's Persian calendar date: a four-digit year,
        // then month and day as two digits each, joined by slashes.
        Assert.Equal(string.Format("{0:0000}/{1:00}/{2:00}", persian.GetYear(DateTime.Now), persian.GetMonth(DateTime.Now), persian.GetDayOfMonth(DateTime.Now)), row["ValtanorProviderLastRegardDate"]);
        Assert.Equal("مریم کریمی", row["ValtanorProviderLastPerson"]);
        string id = row["ValtanorProviderId"].ToString();

        string step2 = site.Get("step2.aspx").Html;
        // Finds the provider's option in drpProvider by its text and reads its numeric value,
        // which must equal the database id.
        string listed = Regex.Match(Regex.Match(step2, "<select name=\"drpProvider\"[\\s\\S]*?</select>").Value, "value=\"(\\d+)\">" + name + "<").Groups[1].Value;
        Assert.Equal(id, listed);
        var fields = Provider(name + " 2");
        // Both drpProvider and HF_CompanyInf carry the provider id, so the site updates this
        // provider instead of saving a new one.
        fields["drpProvider"] = fields["HF_CompanyInf"] = listed;
        var updated = site.Postback("step2.aspx", step2, fields);
        Assert.Contains("اطلاعات تامین کننده ویرایش شد", updated.Html);
        Assert.Equal(name + " 2", Site.Sql("select ValtanorProviderFirstName from ValtanorProvider where ValtanorProviderId=@p0", id).Rows[0][0]);
        // Exactly one save log must exist for this provider whose text starts with the old name
        // followed by " |".
        var log = Site.Sql("select ValtanorProviderLogId from ValtanorProviderLog where ValtanorProviderLogCommand='LogProviderSave' and ValtanorProviderLogProviderId=@p0 and ValtanorProviderLogText like @p1", id, name + " |%").Rows;
        Assert.Single(log);
        // The second log row's text joins the first log's id and the provider id with "**"; log 7
        // for provider 12 gives "7**12".
        Assert.Single(Site.Sql("select * from ValtanorProviderLog where ValtanorProviderLogCommand='LogProviderSaveLog' and ValtanorProviderLogText=@p0", log[0][0] + "**" + id).Rows);
    }

    [Fact]
    public void AnEmployeesNewProviderRunsThePrintFilter()
    {
        string name = "Provider " + Guid.NewGuid();
        var fields = Provider(name);
        // A hod_TypeID of 191 makes this an employee's save. The test expects its own message and
        // a RegisterUserNo of 1.
        fields["hod_TypeID"] = "191";
        var saved = site.Postback("step2.aspx", SignIn(), fields);
        Assert.Contains("تامین کننده جدید توسط کارشناس ثبت شد", saved.Html);
        Assert.Equal("1", Site.Sql("select ValtanorProviderRegisterUserNo from ValtanorProvider where ValtanorProviderFirstName=@p0", name).Rows[0][0]);
    }

    [Fact]
    public void PlacesCascadeAndAnInactiveCustomerFillsFromTheLicence()
    {
        string step2 = SignIn();
        // Setting the target to Dropcountry fires that list's change event, so the mainland list
        // reloads for country 3, with its placeholder option first.
        var country = site.Postback("step2.aspx", step2, new() { ["Dropcountry"] = "3" }, "Dropcountry");
        Assert.Equal("استان را انتخاب کنید....,اروپا", Options(country.Html, "Dropmainland"));
        // This post starts from the page returned by the country post, whose view state already
        // holds the reloaded mainland list.
        var mainland = site.Postback("step2.aspx", country.Html, new() { ["Dropcountry"] = "3", ["Dropmainland"] = "2" }, "Dropmainland");
        Assert.Equal("شهر را انتخاب کنید....,برلین", Options(mainland.Html, "DropCity"));

        // The name field holds a name, then "****", then customer id 2. The site is expected to
        // split it: the name goes back into txtname, and 2 goes into HF_Cus. The customer's phone
        // and country are filled in too.
        var filled = site.Postback("step2.aspx", step2, new() { ["Dropcountry"] = "1", ["txtname"] = "علی رضایی****2" }, "Dropcountry");
        Assert.Equal("09120000002", Field(filled.Html, "TXTCompanyInfTel"));
        Assert.Equal("علی رضایی", Field(filled.Html, "txtname"));
        Assert.Equal("2", Field(filled.Html, "HF_Cus"));
        Assert.Contains("<option selected=\"selected\" value=\"2\">ترکیه</option>", filled.Html);
    }

    [Fact]
    public void PickingACompanyShowsItsRowAndFillsTheCustomer()
    {
        string step2 = SignIn();
        // Picking company 1 through the drpCompanyInf change event shows the company's phone in
        // the page and fills the customer fields.
        var picked = site.Postback("step2.aspx", step2, new() { ["drpCompanyInf"] = "1" }, "drpCompanyInf");
        Assert.Contains("021-88000000", picked.Html);
        Assert.Equal("سارا احمدی", Field(picked.Html, "txtname"));
        Assert.Equal("09120000001", Field(picked.Html, "TXTCompanyInfTel"));

        // The customer's province (آسیا) is not among Germany's: the pick fills the customer and chooses no province.
        var germany = site.Postback("step2.aspx", step2, new() { ["Dropcountry"] = "3" }, "Dropcountry");
        // This post starts from the Germany page, so the mainland list the site sees holds
        // Germany's options while company 1 is picked.
        var repicked = site.Postback("step2.aspx", germany.Html, new() { ["Dropcountry"] = "3", ["Dropmainland"] = "2", ["drpCompanyInf"] = "1" }, "drpCompanyInf");
        Assert.Equal("سارا احمدی", Field(repicked.Html, "txtname"));
        Assert.Contains("<option selected=\"selected\" value=\"1\">ایران</option>", repicked.Html);
        Assert.Equal("استان را انتخاب کنید....,اروپا", Options(repicked.Html, "Dropmainland"));
        Assert.DoesNotContain("selected=\"selected\" value=\"2\">اروپا", repicked.Html);
    }

    [Fact]
    public void PickingADateCopiesItAndClosesThePicker()
    {
        string step2 = SignIn();
        // Reads a day argument from one of the calendar's own __doPostBack links, so the post
        // sends an argument the calendar rendered.
        string day = Regex.Match(step2, "__doPostBack\\('calFromShamsi','(\\d+)'\\)").Groups[1].Value;
        // The date text goes in linkFromdate, and the calendar target with the day argument acts
        // as a day click. txtFrom must receive the text, and the picker table must be gone.
        var page = site.Postback("step2.aspx", step2, new() { ["linkFromdate"] = "1405/09/23", ["__EVENTARGUMENT"] = day }, "calFromShamsi");
        Assert.Equal("1405/09/23", Field(page.Html, "txtFrom"));
        Assert.DoesNotContain("tableFromDate", page.Html);
    }

    /// <summary>
    /// Each row names the button, the upload field, a sample file, the hidden field holding the
    /// stored id, the hidden field holding the path, and the size expected after resizing.
    /// </summary>
    [Theory]
    [InlineData("btnSaveFile", "FileUploadLogoCompanyInf", "logo.jpg", "HFImgLogo", "hdnlogo", 100, 100)]
    [InlineData("btnSaveBackgroundFile", "FileUploadBakgroundCompanyInf", "banner.jpg", "hndOrginalBackground", "hndBackground", 150, 50)]
    public void AnUploadIsResizedAndStored(string button, string upload, string file, string idField, string pathField, int width, int height)
    {
        byte[] image = File.ReadAllBytes(Path.Combine(Site.Root, "tests/data", file));
        // The first post sends the same bytes under a file name ending in .aspx. The path field
        // must stay empty.
        var refused = site.Postback("step2.aspx", SignIn(), new() { [button] = "x" }, "", (upload, "image.aspx", "image/jpeg", image));
        Assert.Equal("", Field(refused.Html, pathField));
        // The second post starts from the first post's page, so its view state carries over.
        var page = site.Postback("step2.aspx", refused.Html, new() { [button] = "x" }, "", (upload, file, "image/jpeg", image));
        string path = Field(page.Html, pathField);
        Assert.Matches("^favicon.ico/\\d+.jpg$", path);
        // The stored file, found under src by its path, is measured with
        // CompanyEntryTests.JpegSize.
        Assert.Equal((width, height), CompanyEntryTests.JpegSize(File.ReadAllBytes(Path.Combine(Site.Root, "src", path))));
        // The id field holds the stored row id before its first '$'.
        string id = Field(page.Html, idField).Split('$')[0];
        var rows = button == "btnSaveFile"
            ? Site.Sql("select ValtanorCompanyInfLogoImageSrc from ValtanorCompanyInfLogo where ValtanorCompanyInfLogoId=@p0", id)
            : Site.Sql("select ValtanorCompanyInfBackgroundWebImageSrc from ValtanorCompanyInfBackgroundWeb where ValtanorCompanyInfBackgroundWebId=@p0", id);
        // The image source column stored in the database must be a suffix of the returned path.
        Assert.EndsWith(rows.Rows[0][0].ToString(), path);
    }

    [Fact]
    public void ASaveAfterABackgroundUploadKeepsItWithTheLogoPosition()
    {
        byte[] image = File.ReadAllBytes(Path.Combine(Site.Root, "tests/data/banner.jpg"));
        var page = site.Postback("step2.aspx", SignIn(), new() { ["btnSaveBackgroundFile"] = "x" }, "", ("FileUploadBakgroundCompanyInf", "banner.jpg", "image/jpeg", image));
        // After a background upload, the page offers the position option "v".
        Assert.Contains("<option value=\"v\">عمودی</option>", page.Html);
        string name = "Provider " + Guid.NewGuid();
        var fields = Provider(name);
        // What the page's script writes before the form posts, with عمودی chosen.
        fields["hndBackground"] = "!" + Field(page.Html, "hndOrginalBackground").Replace("$", "!") + "!!!!!!!!!v";
        Assert.EndsWith("/Index", site.Postback("step2.aspx", page.Html, fields).Address);
        var row = Site.Sql("select ValtanorBackPictureHouse, ValtanorPositionLogo from ValtanorProvider where ValtanorProviderFirstName=@p0", name).Rows[0];
        // The whole hidden string is stored as it was posted. The position is stored as the
        // option's text, not as "v".
        Assert.Equal(fields["hndBackground"], row[0]);
        Assert.Equal("عمودی", row[1]);
    }

    [Theory]
    [InlineData("GetCompletionList", "{\"prefixText\":\"علی\",\"count\":10}", "[\"علی رضایی****2\"]")]
    [InlineData("GetautocompleteComInf", "{\"prefixText\":\"سارا\"}", "[\"سارا احمدی****1\"]")]
    public void PageMethodsListTheCustomersOfAPrefixOnlyAfterTheSignIn(string method, string body, string list)
    {
        // Before the sign-in, both page methods answer with an empty list wrapped in "d".
        Assert.Equal("{\"d\":[]}", site.PostJson("step2.aspx/" + method, body));
        SignIn();
        Assert.Equal("{\"d\":" + list + "}", Regex.Unescape(site.PostJson("step2.aspx/" + method, body)));
    }
}
