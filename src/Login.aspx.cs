/*
 * Looks up one user by the typed name and password in a parameterized query, then copies that
 * row's fields into the session and sends the browser to step2.aspx; when nothing matches, only
 * the error label is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BussinesRules;

/// <summary>
/// The admin sign-in (in-admin): checks the name and password against ValtanorUserTbl and sets
/// the Session values that step2.aspx reads.
/// </summary>
public partial class Login : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.TextBox txtUser;
    protected System.Web.UI.WebControls.TextBox txtPassword;
    protected System.Web.UI.WebControls.Label lblMessage;

    protected void btnLogin_Click(object sender, EventArgs e)
    {
        DataTable user = new DataTable();
        using (SqlDataAdapter adapter = new SqlDataAdapter("select u.ValtanorUserID,u.ValtanorUserName,u.ValtanorUserFullName,u.ValtanorUserEmployeeID,e.ValtanorEmployerName from ValtanorUserTbl u left join ValtanorEmployeeInf e on e.ValtanorEmployeeInfId=u.ValtanorUserEmployeeID where u.ValtanorUserName=@name and u.ValtanorUserPassword=@password", DBManager.DBConnection.Cnn))
        {
            adapter.SelectCommand.Parameters.AddWithValue("@name", txtUser.Text);
            adapter.SelectCommand.Parameters.AddWithValue("@password", txtPassword.Text);
            adapter.Fill(user);
        }
        if (user.Rows.Count == 0)
        {
            lblMessage.Text = "نام کاربری یا رمز عبور اشتباه است.";
            return;
        }
        // If several users share this name and password, the row the database returns first is the
        // one signed in.
        DataRow row = user.Rows[0];
        Session["UserID"] = row["ValtanorUserID"];
        Session["useru"] = row["ValtanorUserFullName"];
        Session["systemlognam"] = row["ValtanorUserName"];
        Session["systempasss"] = tfconstant.Systempasss_Ses;
        Session["employid"] = row["ValtanorUserEmployeeID"];
        // The employer name comes through a left join, so a user with no matching employee row
        // stores DBNull here.
        Session["employname"] = row["ValtanorEmployerName"];
        Response.Redirect("step2.aspx");
    }
}
