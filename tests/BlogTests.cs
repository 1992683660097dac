/*
 * These tests cover the blog's confirmation links. A test inserts a review request or an account
 * with a fresh Guid code straight into the database and opens its link. It then checks both the
 * page's message and the flag the page sets. A second visit and a wrong code or address each have
 * their own message.
 */
using Xunit;

[Collection("site")]
public class BlogTests
{
    readonly Site site = new Site();

    [Fact]
    public void AReviewRequestIsConfirmedOnceAndNamesItsBlog()
    {
        string code = Guid.NewGuid().ToString();
        Site.Sql("insert into ValtanorBlogReview (ValtanorBlogReviewMail,ValtanorBlogReviewCode,ValtanorBlogReviewWebSite) values (@p0,@p1,@p2)", "a@blog.example", code, "blog.example/a");
        Assert.Contains("درخواست بررسی شما برای وبلاگ <b>blog.example/a</b> با موفقیت ثبت شد", site.Get("blog/Final.aspx?m=a@blog.example&cml=" + code).Html);
        // The first visit sets the confirm column to 1; the second visit then reports the request
        // as already confirmed.
        Assert.Equal("1", Site.Sql("select ValtanorBlogReviewConfirm from ValtanorBlogReview where ValtanorBlogReviewCode=@p0", code).Rows[0][0].ToString());
        Assert.Contains("این درخواست قبلا تائید شده است.", site.Get("blog/Final.aspx?m=a@blog.example&cml=" + code).Html);
        Assert.Contains("لینک تائید معتبر نیست.", site.Get("blog/Final.aspx?m=a@blog.example&cml=wrong").Html);
    }

    [Fact]
    public void AnAccountIsActivatedOnce()
    {
        string code = Guid.NewGuid().ToString();
        Site.Sql("insert into ValtanorAccount (ValtanorAccountMail,ValtanorAccountCode) values (@p0,@p1)", "b@blog.example", code);
        // Success shows up as a noTopbarAlert call in the page script, not as plain text.
        Assert.Contains("noTopbarAlert('<div", site.Get("blog/confirm.aspx?m=b@blog.example&cml=" + code).Html);
        Assert.Equal("1", Site.Sql("select ValtanorAccountActive from ValtanorAccount where ValtanorAccountCode=@p0", code).Rows[0][0].ToString());
        Assert.Contains("danger_S('این حساب قبلا فعال شده است.')", site.Get("blog/confirm.aspx?m=b@blog.example&cml=" + code).Html);
        // The right code with a different address is treated as an invalid link.
        Assert.Contains("danger_S('لینک فعال سازی معتبر نیست.')", site.Get("blog/confirm.aspx?m=c@blog.example&cml=" + code).Html);
    }

    [Theory]
    [InlineData("blog/Final.aspx?m=a@blog.example")]
    [InlineData("blog/confirm.aspx?cml=x")]
    public void AMissingValueSendsTheVisitorToTheBlogHome(string path)
    {
        // A link missing either parameter is sent home by page script setting window.location, not
        // by an HTTP redirect.
        Assert.Contains("window.location.href = 'Default.aspx';", site.Get(path).Html);
    }
}
