/*
 * Checks the m and cml query values through Mailconfirm.Check and writes a script into Literal1.
 * On success it calls noTopbarAlert with a Persian account-activated notice, on failure it calls
 * danger_S with Mailconfirm.Message, and if either value is missing it redirects to Default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BussinesRules;

public partial class blog_confirm : System.Web.UI.Page
{     
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["m"] != null && Request.QueryString["cml"] != null)
        {
            // Mailconfirm.Message is read only after this Check call has returned false.
            if (Mailconfirm.Check(Request.QueryString["m"].ToString(), Request.QueryString["cml"].ToString()))
            {
                Literal1.Text = "<script> noTopbarAlert('<div style=\"width: px;font-size:20px;background-color:#fdfdfd; color:navy;text-align:center; padding-left:2px;border-radius:0.9em;-moz-border-radius:0.9em;-webkit-border-radius:0.9em;-khtml-border-radius:0.9em;border:solid 4px #cccccc;\">حساب شما با موفقیت فعال شد!' ,5000);</script>";
            }
            else
                Literal1.Text = "<script> danger_S('" + Mailconfirm.Message + "');</script> "; 
        }
        else
            Literal1.Text = "<script type=\"text/javascript\">window.location.href = 'Default.aspx';</script>";
    }
}
