/*
 * Checks the m and cml query values through MailandConfirm.Check and shows the outcome in Label1:
 * a Persian success notice naming MailandConfirm.WebSite, or otherwise MailandConfirm.Message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BussinesRules;

public partial class blog_Final : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // If either key is absent, Label1 instead gets a script that sends the browser to
        // Default.aspx.
        if (Request.QueryString["m"] != null && Request.QueryString["cml"] != null)
        {
            if (MailandConfirm.Check(Request.QueryString["m"].ToString(), Request.QueryString["cml"].ToString()))
            {
                Label1.Text = "درخواست بررسی شما برای وبلاگ " + "<b>" + MailandConfirm.WebSite + "</b>" + " با موفقیت ثبت شد و پیامی جهت نتیجه به ایمیل شما ارسال خواهد گردید.";
            }
            else
                Label1.Text = MailandConfirm.Message;
        }
        else
            Label1.Text = "<script type=\"text/javascript\">window.location.href = 'Default.aspx';</script>";
    }
}
