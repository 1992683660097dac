/*
 * Serves its markup as is; Page_Load is empty, so none of the imported data, mail or session
 * namespaces are used.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Configuration;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.Common;

using ParsICTImage;
    using System.Net.Mail;
using System.Web.SessionState;

public partial class t : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
