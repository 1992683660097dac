/*
 * Shows the request's Ad value on the page and looks up the customer row whose ID equals Coid.
 * When that row's email looks like an address, it sends an HTML message over SMTP with a link to
 * confirm.aspx carrying the same ID. The connection and reader stay open while the mail is built
 * and sent, and are closed on both the success path and the failure path. Any exception while
 * mailing redirects to error.aspx, and a missing Ad or Coid redirects there at once.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;  //to search the text body via regular exression
using System.Net.Mail;   //to send the mail
using System.Net;        //to get the credential
using ParsICTImage;
using System.Data;
using System.Data.SqlClient;
using BussinessRules;
using ConnectionManager;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;

    public partial class Final : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Request[...] searches the query string, form, cookies and server variables; both values
        // must be present or the else branch redirects.
        if ((Request["Ad"] != null) && (Request["Coid"] != null))
        {
            // HtmlEncode turns markup into text, e.g. <b> is shown as &lt;b&gt;.
            Label1.Text = HttpUtility.HtmlEncode(Request["Ad"].ToString());
            injection objLogic = new injection();

            SqlCommand cmd = new SqlCommand();
            // The ID is bound through @Coid, so the request value never becomes part of the query
            // text.
            cmd.CommandText = " " +
                   "select ValtanorCoInfCustomerID,ValtanorCoInfCustomerEmail " +
                    " From ValtanorCoInfCustomer " +
                   "where ValtanorCoInfCustomerID=@Coid " +
                    "";
            cmd.Parameters.AddWithValue("@Coid", Request.QueryString["Coid"].ToString());

            cmd.CommandType = CommandType.Text;

            // Cnn is assigned the application root's physical path and then read back on the next
            // line as the connection string, so these two lines must stay in this order.
            DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
            SqlConnection Cnn1 = new SqlConnection(DBManager.DBConnection.Cnn);

            Cnn1.Open();
            cmd.Connection = Cnn1;

            SqlDataReader dr1 = cmd.ExecuteReader();

            // Read moves onto the first row, and only that row is used even if several share the
            // ID.
            dr1.Read();
            if (dr1.HasRows == true)
            {
                Regex regex = new Regex(@"\S+@\S+\.\S{2,3}");

                if (regex.IsMatch(dr1["ValtanorCoInfCustomerEmail"].ToString()))
                {
                    try
                    {
                        // The whole column value becomes the recipient, not only the part the
                        // pattern matched.
                        string receiverEmail = dr1["ValtanorCoInfCustomerEmail"].ToString();  //store the receiver mail
                        string body = "";             //to store the mail body    
                        SmtpClient smtpClient = new SmtpClient();   //Smtp class provides you to send mail
                        NetworkCredential cred = new NetworkCredential("register@regsite.example", "<SMTP_PASSWORD>"); //get the credential           
                        MailMessage mail = new MailMessage();

                        MailAddress mfrom = new MailAddress("register@regsite.example");


                        smtpClient.Host = "mail.regsite.example";
                        // Setting UseDefaultCredentials replaces Credentials, so it must come
                        // before cred is assigned or the explicit credentials would be lost.
                        smtpClient.UseDefaultCredentials = false;
                        smtpClient.Credentials = cred;   //set the credential to communication

                        mail.From = mfrom;   //set mail form address = sender email address
                        mail.Subject = "تائید و فعال سازی اطلاعات ثبت شده در وب سایت نمونه";
                        mail.IsBodyHtml = true;
                        body = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">";
                        body = body + "<HTML><HEAD>";
                        body = body + "<META http-equiv=Content-Type content=\"text/html; charset=utf-8\">";
                        body = body + "<META content=\"MSHTML 6.00.5730.11\" name=GENERATOR>";
                        body = body + "</HEAD><BODY bgColor=#ffffff>";
                        body = body + "<table style=\"width: 100%\"><tr><td align=\"right\"></td></tr>";
                        body = body + "<tr><td align=\"right\"><span style=\"font-family: Tahoma;font-size: small;color:black;float: right;text-align: justify;direction: rtl;line-height: 200%;height: 26px;\">با عرض سلام و احترام،</span></td></tr>";
                        body = body + "<tr><td align=\"right\"><span style=\"font-family: Tahoma;font-size: small;color:black;float: right;text-align: justify;direction: rtl\">ضمن تشکر از شما بابت مشارکت و ثبت اطلاعات خود در وب سایت نمونه، خواهشمند است جهت تائید نهایی اطلاعات وارد شده بر روی لینک زیر کلیک نمائید.</span></td></tr>";
                        body = body + "<tr><td colspan='2' align=\"right\"><span style=\"font-family: Tahoma;font-size: small;color:black;float: right;text-align: justify;direction: rtl;line-height: 200%;\"><a target=\"_blank\" href=\"http://register.regsite.example/confirm.aspx?id=";
                        // UrlEncode escapes the ID for the href, e.g. 12 3 becomes 12+3.
                        body = body + HttpUtility.UrlEncode(Request.QueryString["Coid"].ToString()) ;
                        body = body + " \">تائید و فعال سازی اطلاعات وارد شده</a></span></td></tr>";
                        body = body + "<tr><td align=\"right\"><span style=\"font-family: Tahoma;font-size: small;color:black;float: right;text-align: justify;direction: rtl\">با تقدیم احترام </span></td></tr>";
                        body = body + "<tr><td align=\"right\"><span style=\"font-family: Tahoma;font-size: small;color:black;float: right;text-align: justify;direction: rtl\">http://www.regsite.example</span></td></tr>";


                        body = body + "<tr><td>";
                        body = body + "<table cellpadding=\"0\" cellspacing=\"0\" style=\" background-color:Yellow ; width:100%;\"><tr><td  align=\"right\" style=\" color:Red; direction:rtl;height: 25px;text-align: right;\tfont-family: Tahoma;\tfont-size: small;\"  >این ایمیل از آدرس register@regsite.example ارسال شده است.<br /><br />لذا جهت پاسخ گویی از reply نمودن خودداری نموده و از دیگر آدرس های ایمیل درج شده در سایت استفاده نمایید.</td></tr></table>";
                        body = body + "</td></tr>";

                        body = body + "</table>";

                        body = body + "</body></html>";
                        mail.Body = body;

                        // Adding the recipient parses the address; a malformed value throws and is
                        // handled by the catch like a failed send.
                        mail.To.Add(receiverEmail);
                        smtpClient.Send(mail);

                    }
                    catch
                    {
                        // Response.Redirect ends the request, so the reader and connection are
                        // closed first.
                        dr1.Close();
                        Cnn1.Close();
                        Response.Redirect("error.aspx");
                    }
                }

            }

            // Reached after a successful send, or when no row or no matching email was found.
            dr1.Close();
            Cnn1.Close();

            Cnn1.Close();
            Cnn1.Dispose();
            cmd.Dispose();



        }
        else
            Response.Redirect("error.aspx");


    }


}
