/*
 * Reads one session value on each load and sets the label's text from it; the page takes no other
 * input.
 */
using System;

/// <summary>
/// Where step2.aspx goes after a save: shows the outcome that Session["msgsave"] names.
/// </summary>
public partial class Index : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.Label lblMessage;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing value becomes an empty string here, which matches no case, so the label keeps
        // its markup text.
        switch (Convert.ToString(Session["msgsave"]))
        {
            case "step2":
                lblMessage.Text = "تامین کننده جدید توسط کارشناس ثبت شد.";
                break;
            case "step23":
                lblMessage.Text = "تامین کننده جدید ثبت شد.";
                break;
            case "step24":
                lblMessage.Text = "اطلاعات تامین کننده ویرایش شد.";
                break;
        }
    }
}
