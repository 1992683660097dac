/*
 * Confirms a customer's email from a request carrying an id. The page looks up the customer row by
 * that id, and if its validation flag is "0" it sets the flag to "1" through a second connection
 * while the first reader is still open. Feedback HTML is appended to Literal1 for the
 * already-confirmed, newly-confirmed and not-found cases, and requests without an id are
 * redirected to error.aspx.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class confirm : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request["id"] != null)
        {
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.CommandText = "select ValtanorCoInfCustomerID,ValtanorCoInfCustomerEmailValidate from ValtanorCoInfCustomer where ValtanorCoInfCustomerID=@id ";
            cmd.CommandType = System.Data.CommandType.Text;
            // The id is bound as an NVarChar parameter, so its text is passed as a value rather
            // than spliced into the SQL.
            cmd.Parameters.Add("@id", System.Data.SqlDbType.NVarChar).Value = Request.QueryString["id"].ToString();

            // DBManager.DBConnection.Cnn is given the physical application path before its value
            // is used as the connection string.
            DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
            System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(DBManager.DBConnection.Cnn);
            cnn.Open();
            cmd.Connection = cnn;

            System.Data.SqlClient.SqlDataReader dr = cmd.ExecuteReader();
            dr.Read();
            // When no customer matches the id, the else branch reports an input-parameter error
            // instead.
            if (dr.HasRows)
            {
                if (dr["ValtanorCoInfCustomerEmailValidate"].ToString() == "1") {
                    Literal1.Text += "  <br />";
                    Literal1.Text += " <h3>ایمیل شما قبلا تائید شده است.</h3>";
                    Literal1.Text += "  <br />";
                    Literal1.Text += "پس از فعال شدن اطلاعات در وب سایت اصلی، از شما جهت مشاهده اطلاعاتتان توسط ایمیل دعوت به عمل خواهد آمد.</span>";
                    }

                // Only the flag values "1" and "0" are handled; any other value appends nothing.
                if (dr["ValtanorCoInfCustomerEmailValidate"].ToString() == "0")
                {
                    System.Data.SqlClient.SqlCommand cmdinsert = new System.Data.SqlClient.SqlCommand();
                    string sqlinsert = "";
                    sqlinsert = "update ValtanorCoInfCustomer set ValtanorCoInfCustomerEmailValidate = @ValtanorCoInfCustomerEmailValidate";
                    sqlinsert += " where ValtanorCoInfCustomerID=@ValtanorCoInfCustomerID";
                    cmdinsert.CommandText = sqlinsert;
                    cmdinsert.CommandType = System.Data.CommandType.Text;
                    // A separate connection is opened because the reader still holds the first
                    // one.
                    DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
                    cmdinsert.Connection = new System.Data.SqlClient.SqlConnection(DBManager.DBConnection.Cnn);
                    cmdinsert.Connection.Open();

                    // The id written back comes from the row that was read, not from the request.
                    cmdinsert.Parameters.Add("@ValtanorCoInfCustomerID", System.Data.SqlDbType.NVarChar).Value = dr["ValtanorCoInfCustomerID"].ToString();
                    cmdinsert.Parameters.Add("@ValtanorCoInfCustomerEmailValidate", System.Data.SqlDbType.NVarChar).Value = "1";

                    int ok = cmdinsert.ExecuteNonQuery();
                    // If zero rows are updated, no message is appended.
                    if (ok > 0)
                    {
                        Literal1.Text += "  <br />";
                        Literal1.Text += " <h3>ایمیل شما با موفقیت تائید گردید.</h3>";
                        Literal1.Text += "  <br />";
                        Literal1.Text += "پس از فعال شدن اطلاعات در وب سایت اصلی، از شما جهت مشاهده اطلاعاتتان توسط ایمیل دعوت به عمل خواهد آمد.</span>";
                    }

                cmdinsert.Connection.Close();
                cmdinsert.Dispose();
                }

                }
                else {
                Literal1.Text += "  <br />";
                Literal1.Text += " <h3>اشکال در پارامترهای ورودی</h3>";
                Literal1.Text += "  <br />";
        }
            dr.Close();
            cmd.Connection.Close();
            cnn.Close();
            cnn.Dispose();
            cmd.Dispose();
        }
        else {
            Response.Redirect("error.aspx");
        }

    }
}
