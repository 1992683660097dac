using System;
using System.Globalization;
using System.Web;

namespace BussinesRules
{
    /// <summary>
    /// Values the admin pages share.
    /// </summary>
    public static class tfconstant
    {
        /// <summary>
        /// What the sign-in puts in Session["systempasss"]; step2 signs out any other value.
        /// </summary>
        public const string Systempasss_Ses = "valtanor-admin-session";

        /// <summary>
        /// The language id of the site's own (Persian) rows.
        /// </summary>
        public const int Lang0 = 0;

        /// <summary>
        /// The signed-in user's id, from Session["UserID"]; 0 when there is none.
        /// </summary>
        public static long Userid
        {
            get
            {
                long id;
                long.TryParse(Convert.ToString(HttpContext.Current.Session["UserID"]), out id);
                return id;
            }
        }

        /// <summary>
        /// The date in the Persian (solar hijri) calendar, as yyyy/MM/dd.
        /// </summary>
        public static string ToFaDate(this DateTime date)
        {
            PersianCalendar calendar = new PersianCalendar();
            return string.Format("{0:0000}/{1:00}/{2:00}", calendar.GetYear(date), calendar.GetMonth(date), calendar.GetDayOfMonth(date));
        }
    }
}
