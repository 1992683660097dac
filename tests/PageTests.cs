/*
 * Loads each page with a fresh browser and checks that its h1 heading is there.
 */
using Xunit;

[Collection("site")]
public class PageTests
{
    [Theory]
    [InlineData("Default.aspx", "فهرست مشاغل")]
    [InlineData("Default2.aspx", "صفحه نمونه")]
    [InlineData("t.aspx", "صفحه آزمایشی")]
    [InlineData("Terms_and_Conditions.aspx", "قوانین و مقررات")]
    [InlineData("error.aspx", "خطا در انجام درخواست")]
    [InlineData("logout.aspx", "خروج از سیستم")]
    [InlineData("exit-admin", "خروج از سیستم")]
    [InlineData("blog/Default.aspx", "بررسی وبلاگ")]
    public void PlainPageRendersItsHeading(string path, string heading)
    {
        // A new Site for each row means no cookies carry over from other pages.
        Assert.Contains("<h1>" + heading + "</h1>", new Site().Get(path).Html);
    }
}
