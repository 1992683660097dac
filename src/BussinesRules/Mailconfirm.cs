namespace BussinesRules
{
    /// <summary>
    /// Activates an account from the link mailed to its owner.
    /// </summary>
    public static class Mailconfirm
    {
        /// <summary>
        /// Why the last check failed.
        /// </summary>
        public static string Message { get; private set; }

        /// <summary>
        /// Activates the inactive account of mail m and code cml and returns true; else sets
        /// Message and returns false.
        /// </summary>
        public static bool Check(string m, string cml)
        {
            var account = MailLink.Run("select ValtanorAccountActive from ValtanorAccount where ValtanorAccountMail=@m and ValtanorAccountCode=@cml", m, cml);
            if (account == null)
            {
                Message = "لینک فعال سازی معتبر نیست.";
                return false;
            }
            if (account.Rows[0]["ValtanorAccountActive"].ToString() == "1")
            {
                Message = "این حساب قبلا فعال شده است.";
                return false;
            }
            MailLink.Run("update ValtanorAccount set ValtanorAccountActive=1 where ValtanorAccountMail=@m and ValtanorAccountCode=@cml", m, cml);
            return true;
        }
    }
}
