/*
 * Every time the page loads, it builds a right-to-left HTML confirmation email and sends it
 * through an SMTP client to one fixed recipient, authenticating with an explicit account. The body
 * is put together from string pieces, and a local string is inserted as the link's id query value.
 * If anything fails while building or sending, the browser is redirected to error.aspx. The
 * Profile and ApplicationInstance properties give access to the current request's profile and
 * application objects.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;
using System.Net;


public partial class RegistrationConfirmationPage : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.Literal Literal1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// There is no IsPostBack check, so this runs on every request, postbacks included, and each
    /// one sends another message.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        {
            // Any exception from building or sending goes to error.aspx.
            try
            {
                string ToEmail = "info@vendor.example";

                string Body = "";

                SmtpClient SMTP = new SmtpClient();
                NetworkCredential AccountInfo = new NetworkCredential("register@portal.example", "SMTP_PASSWORD_PLACEHOLDER");
                MailMessage Message = new MailMessage();
                MailAddress FromEmail = new MailAddress("register@portal.example");
                SMTP.Host = "mail.portal.example";
                // Credentials is assigned after UseDefaultCredentials is turned off, so the
                // explicit account is the one used to authenticate with the host.
                SMTP.UseDefaultCredentials = false;
                SMTP.Credentials = AccountInfo;

                Message.From = FromEmail;

                {
                    Message.Subject = "تائید و فعال سازی اطلاعات ثبت شده در وب سایت selrovia";
                    // With IsBodyHtml set, mail clients render the markup built below instead of
                    // showing raw tags.
                    Message.IsBodyHtml = true;
                    string _GUID = "asdasd";
                    Body += @"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">";
                    Body += "<HTML><HEAD>";
                    // The utf-8 charset declaration lets clients decode the non-Latin
                    // right-to-left text in the body.
                    Body += "<META http-equiv=Content-Type content=\"text/html; charset=utf-8\">";
                    Body += "<META content=\"MSHTML 6.00.5730.11\" name=GENERATOR>";
                    Body += "</HEAD><BODY bgColor=#ffffff>";
                    Body += "<table style=\"width: 100%\"><tr><td align=\"right\"></td></tr>";
                    Body += "<tr><td align=\"right\"><span style=\"font-family: Tahoma;font-size: small;color:black;float: right;text-align: justify;direction: rtl;line-height: 200%;height: 26px;\">با عرض سلام و احترام،</span></td></tr>";
                    Body += "<tr><td align=\"right\"><span style=\"font-family: Tahoma;font-size: small;color:black;float: right;text-align: justify;direction: rtl\">ضمن تشکر از شما بابت مشارکت و ثبت اطلاعات خود در وب سایت selrovia، خواهشمند است جهت تائید نهایی اطلاعات وارد شده بر روی لینک زیر کلیک نمائید.</span></td></tr>";
                    Body += "<tr><td colspan='2' align=\"right\"><span style=\"font-family: Tahoma;font-size: small;color:black;float: right;text-align: justify;direction: rtl;line-height: 200%;\"><a target=\"_blank\" href=\"http://www.portal.example/confirm.aspx?id=";
                    Body += _GUID;
                    Body += " \">تائید و فعال سازی اطلاعات وارد شده</a></span></td></tr>";
                    Body += "<tr><td align=\"right\"><span style=\"font-family: Tahoma;font-size: small;color:black;float: right;text-align: justify;direction: rtl\">با تقدیم احترام </span></td></tr>";
                    Body += "<tr><td align=\"right\"><span style=\"font-family: Tahoma;font-size: small;color:black;float: right;text-align: justify;direction: rtl\">http://www.portal.example</span></td></tr>";
                    Body += "<tr><td>";
                    // A nested yellow table shows a red right-to-left notice under the main
                    // content.
                    Body += "<table cellpadding=\"0\" cellspacing=\"0\" style=\" background-color:Yellow ; width:100%;\"><tr><td  align=\"right\" style=\" color:Red; direction:rtl;height: 25px;text-align: right;\tfont-family: Tahoma;\tfont-size: small;\"  >این ایمیل از آدرس register@portal.example ارسال شده است.<br /><br />لذا جهت پاسخ گویی از reply نمودن خودداری نموده و از دیگر آدرس های ایمیل درج شده در سایت استفاده نمایید.</td></tr></table>";
                    Body += "</td></tr></table>";
                    Body += "</body></html>";
                    
                    // Body is assigned only after every piece has been appended, so the message
                    // carries the complete document.
                    Message.Body = Body;

                    Message.To.Add(ToEmail);
                    // Send is synchronous, so a connection or authentication failure throws here
                    // and goes to the catch.
                    SMTP.Send(Message);
                }
            }
            catch
            {
                // The bare catch discards the exception, so the user sees only the error page and
                // no details.
                Response.Redirect("error.aspx");
            }
        }
    }
    /// <summary>
    /// Casts the request's profile to DefaultProfile, the base type from System.Web.Profile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)(this.Context.Profile);
        }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
}
