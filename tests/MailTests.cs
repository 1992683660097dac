/*
 * These tests check the pages that send mail, plus the page that marks a customer's email as
 * validated. A test lists the maildir with Site.MailFiles before acting, then reads only the newer
 * files with Site.MailsAfter.
 */
using System.Web;
using Xunit;

[Collection("site")]
public class MailTests
{
    readonly Site site = new Site();

    [Fact]
    public void SignUpMailSendsTheConfirmationOnEveryLoad()
    {
        var before = Site.MailFiles();
        site.Get("SignUpMail.aspx");
        // Two loads must give two mails, so the page mails on every load, not just the first.
        site.Get("SignUpMail.aspx");
        var mails = Site.MailsAfter(before);
        Assert.Equal(2, mails.Count);
        Assert.All(mails, m => Assert.Contains("To: info@vendor.example", m));
        Assert.All(mails, m => Assert.Contains("Content-Type: text/html", m));
        Assert.All(mails, m => Assert.Contains("confirm.aspx?id=", m));
    }

    [Fact]
    public void FinalShowsTheAdEncodedAndMailsTheConfirmationLink()
    {
        // The id holds a space and a slash so that its URL encoding is exercised.
        string id = "final 1/" + Guid.NewGuid();
        Site.Sql("insert into ValtanorCoInfCustomer (ValtanorCoInfCustomerID,ValtanorCoInfCustomerEmail,ValtanorCoInfCustomerEmailValidate) values (@p0,@p1,'0')", id, "owner@shop.example");
        var before = Site.MailFiles();
        // Ad holds an ampersand and quotes, which the page must show HTML-encoded.
        var page = site.Get("final.aspx?Ad=" + HttpUtility.UrlEncode("Shop & \"Co\"") + "&Coid=" + HttpUtility.UrlEncode(id));
        Assert.Contains("Shop &amp; &quot;Co&quot;", page.Html);
        var mail = Assert.Single(Site.MailsAfter(before));
        Assert.Contains("To: owner@shop.example", mail);
        // The link in the mail carries the URL-encoded id, followed by a space and a quote.
        Assert.Contains("confirm.aspx?id=" + HttpUtility.UrlEncode(id) + " \"", mail);
    }

    [Fact]
    public void FinalSendsNothingToAnAddressThatFailsThePattern()
    {
        string id = Guid.NewGuid().ToString();
        Site.Sql("insert into ValtanorCoInfCustomer (ValtanorCoInfCustomerID,ValtanorCoInfCustomerEmail,ValtanorCoInfCustomerEmailValidate) values (@p0,@p1,'0')", id, "no-address");
        var before = Site.MailFiles();
        var page = site.Get("final.aspx?Ad=x&Coid=" + id);
        // The page loads without a redirect, yet no mail goes out.
        Assert.EndsWith("final.aspx?Ad=x&Coid=" + id, page.Address);
        Assert.Empty(Site.MailsAfter(before));
    }

    [Theory]
    [InlineData("final.aspx?Coid=x")]
    [InlineData("confirm.aspx")]
    public void MissingValuesGoToTheErrorPage(string path)
    {
        // Address is the path after redirects, so both requests must end on the error page.
        Assert.Equal("/error.aspx", site.Get(path).Address);
    }

    [Fact]
    public void ConfirmValidatesTheEmailOnceAndKnowsUnknownIds()
    {
        string id = Guid.NewGuid().ToString();
        Site.Sql("insert into ValtanorCoInfCustomer (ValtanorCoInfCustomerID,ValtanorCoInfCustomerEmail,ValtanorCoInfCustomerEmailValidate) values (@p0,@p1,'0')", id, "a@b.example");
        Assert.Contains("ایمیل شما با موفقیت تائید گردید", site.Get("confirm.aspx?id=" + id).Html);
        Assert.Equal("1", Site.Sql("select ValtanorCoInfCustomerEmailValidate from ValtanorCoInfCustomer where ValtanorCoInfCustomerID=@p0", id).Rows[0][0].ToString());
        Assert.Contains("ایمیل شما قبلا تائید شده است", site.Get("confirm.aspx?id=" + id).Html);
        // An id with no customer row gets the input-error message.
        Assert.Contains("اشکال در پارامترهای ورودی", site.Get("confirm.aspx?id=unknown").Html);
    }
}
