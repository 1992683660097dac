namespace BussinesRules
{
    /// <summary>
    /// Confirms a blog review request from the link mailed to its sender.
    /// </summary>
    public static class MailandConfirm
    {
        /// <summary>
        /// The blog of the request last confirmed.
        /// </summary>
        public static string WebSite { get; private set; }

        /// <summary>
        /// Why the last check failed.
        /// </summary>
        public static string Message { get; private set; }

        /// <summary>
        /// Marks the pending request of mail m and code cml confirmed and returns true; else sets
        /// Message and returns false.
        /// </summary>
        public static bool Check(string m, string cml)
        {
            var request = MailLink.Run("select ValtanorBlogReviewWebSite,ValtanorBlogReviewConfirm from ValtanorBlogReview where ValtanorBlogReviewMail=@m and ValtanorBlogReviewCode=@cml", m, cml);
            if (request == null)
            {
                Message = "لینک تائید معتبر نیست.";
                return false;
            }
            if (request.Rows[0]["ValtanorBlogReviewConfirm"].ToString() == "1")
            {
                Message = "این درخواست قبلا تائید شده است.";
                return false;
            }
            MailLink.Run("update ValtanorBlogReview set ValtanorBlogReviewConfirm=1 where ValtanorBlogReviewMail=@m and ValtanorBlogReviewCode=@cml", m, cml);
            WebSite = request.Rows[0]["ValtanorBlogReviewWebSite"].ToString();
            return true;
        }
    }
}
