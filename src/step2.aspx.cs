/*
 * Records or edits one provider's company details for the user held in the session. Page load
 * copies login cookies into the session, signs out or redirects failed requests, and marks the
 * user as top-level or not. Separate postbacks upload a logo and a background image: each is
 * shrunk to fit 150 by 100 pixels, saved to disk, logged, and its path kept in a hidden field that
 * the save handler reads later. Saving inserts a provider when HF_CompanyInf is "0", otherwise
 * updates it between two log calls. Cascading dropdowns and two static autocomplete methods fill
 * the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BussinesRules;
using ConnectionManager;
using System.Data;
using System.IO;
using System.Web.UI.HtmlControls;

public partial class step2 : System.Web.UI.Page
{
    /// <summary>
    /// Shared by every instance handler on this page; the static web methods below cannot reach it
    /// and build their own connection.
    /// </summary>
    ConnectionManager.SQLDB sq = new SQLDB(ConnectionManager.DbSetting.SqlDbSetting.SqlSupport.ConnectionString);
    /// <summary>
    /// Compared against the extension after ToLower, so "Logo.PNG" passes as ".png".
    /// </summary>
    static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".ico" };
    #region Load
    /// <summary>
    /// Runs on every request, postbacks included, so the login checks and readonly attributes are
    /// applied again before any click handler runs.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Copied only when both cookies exist; a request with just one leaves the session values
        // as they were.
        if (Request.Cookies["usernam"] != null && Request.Cookies["passe"] != null)
        {
            Session["systemlognam"] = Request.Cookies["usernam"].Value;
            Session["systempasss"] = Request.Cookies["passe"].Value;
        }
        // A stored value that differs from the constant clears all three login keys before
        // redirecting, so a later request cannot reuse them.
        if (Session["systempasss"] != null && Session["systempasss"].ToString() != tfconstant.Systempasss_Ses)
        {
            Session["useru"] = null;
            Session["systemlognam"] = null;
            Session["systempasss"] = null;
            Response.Redirect("exit-admin");
        }
        if (Session["useru"] != null && Session["useru"].ToString() != "")
        {
            lblName.Text = Session["useru"].ToString();
            lblNamee.Text = Session["useru"].ToString();
            long userId;
            // TryParse leaves userId at 0 when UserID is missing or not numeric, and the count
            // query then runs with 0.
            long.TryParse(Convert.ToString(Session["UserID"]), out userId);
            var check = sq.runsqltxt("select COUNT(*)from ValtanorUserTbl Where ValtanorUserID=" + userId + " and ValtanorUserParentID=0");
            // A count of "0" means no row has this id with a parent id of 0; any other count sets
            // IsSla to "1" and binds the data source and PDF button to this user.
            if (check.Tables[0].Rows[0][0].ToString() == "0")
            { IsSla.Value = "0"; }
            else
            {
                IsSla.Value = "1";
                SqlDataSource1.SelectCommand = "select * from ValtanorUserTbl where ValtanorUserID="+ userId + "";
                // The print link carries the raw session UserID, not the parsed userId, so a
                // non-numeric value reaches the URL unchanged.
                btnPdf.OnClientClick = "printpage(\"PrintShapshotCompanyInf.aspx?id=" + Session["UserID"] + "\");";
            }
        }
        // Checked after the user setup above; with no useru that setup is skipped entirely and the
        // request goes to the login page.
        if (Session["useru"] == null || Session["useru"].ToString() == "")
        {
            Response.Redirect("in-admin");
        }
        if (!IsPostBack)
        {
            // Set only on the first load so a value changed on the client survives postbacks;
            // BtnSave_Click branches on this value.
            hod_TypeID.Value = "110";
        }


        // The HTML attribute is used rather than the ReadOnly property, so values written into
        // these boxes by client script are still posted back and reach Text.
        txtFrom.Attributes.Add("readonly", "readonly");
        txtDateFrom.Attributes.Add("readonly", "readonly");
    }
    #endregion
    #region Ced Calender Date
    /// <summary>
    /// Hides the date table and copies the chosen date text from linkFromdate into txtFrom.
    /// </summary>
    protected void calFromShamsi_SelectionChanged(object sender, EventArgs e)
    {
        tableFromDate.Visible = false;
        txtFrom.Text = linkFromdate.Text;

    }
    #endregion
    #region AUtoc

    /// <summary>
    /// Autocomplete endpoint that returns an empty list when no user is logged in. Each entry has
    /// the form "first last****id", and it is kept only if it contains prefixText with
    /// case-sensitive matching. The id part is included in the match. For example, "12" matches
    /// "Ali Rezai****12", and "ali" does not match "Ali Rezai****12".
    /// </summary>
    [System.Web.Script.Services.ScriptMethod()]
    [System.Web.Services.WebMethod(EnableSession = true)]
    public static List<string> GetCompletionList(string prefixText, int count)
    {
        if (HttpContext.Current.Session["useru"] == null || HttpContext.Current.Session["useru"].ToString() == "")
            return new List<string>();
        var sqc = new ConnectionManager.SQLDB(ConnectionManager.DbSetting.SqlDbSetting.SqlSupport.ConnectionString);
        var result = sqc.runsqlread("Proc_CustomerInfRead", new
        {
            ValtanorCustomerInfId = 0,
            ValtanorCustomerInfLangId = tfconstant.Lang0,
            Search = prefixText
        });
        List<string> data = result.AsEnumerable()
            .Select(r => r.Field<string>("ValtanorCustomerInfName") + " " + r.Field<string>("ValtanorCustomerInfLastName") + "****" + r.Field<string>("ValtanorCustomerInfId"))
            .Where(r => r.Contains(prefixText))
            .ToList();
        return data;
    }
    #endregion
    #region Add CompanyAdd
    /// <summary>
    /// Checks three fields in order and shows only the first failing message; only when all pass
    /// does it insert or update the provider and redirect to Index.
    /// </summary>
    protected void BtnSave_Click(object sender, EventArgs e)
    {
        // Cleared on every click so a message from an earlier upload or save does not stay on
        // screen.
        LblMessageAdd.Text = "";
        if (Dropcountry.SelectedValue == "0")
        {
            LBLmessage.Text = "ثبت انجام نشد! نام شرکت خود را وارد کنید.";
        }
        else if (TXTCompanyInfName.Text == "")
        {
            LBLmessage.Text = "ثبت انجام نشد! تعداد تردد در ماه وارد کنید.";
        }
        else if (TXTCompanyInfTel.Text == "")
        {
            LBLmessage.Text = "ثبت انجام نشد! نرخ تعداد تردد را وارد کنید.";
        }
        else
        {

            // "0" means no provider is loaded, so a new row is inserted; any other value is passed
            // on as the id of the provider to update.
            if (HF_CompanyInf.Value == "0")
            {
                DataTable personl;
                string registeruser = "";
                // For these three type values the name comes from the employee list and
                // registeruser from Session["employid"]; for every other value it comes from the
                // company list and registeruser is "0".
                if (hod_TypeID.Value == "191" || hod_TypeID.Value == "23" || hod_TypeID.Value == "190")
                {

                    personl = sq.runsqlread("Proc_EmployeeInfRead", new
                    {
                        ValtanorEmployeeInfId = 0,
                        ValtanorEmployeeInfLangId = tfconstant.Lang0,
                        Search = ""
                    });
                    registeruser = Session["employid"].ToString();
                }
                else
                {

                    personl = sq.runsqlread("Proc_CompanyInfRead", new
                    {
                        ValtanorComInfID = 0,
                        ValtanorComInfLangID = tfconstant.Lang0,
                        ValtanorComInfEmpID = 0,
                        Search = ""
                    });
                    registeruser = "0";
                }

                // All three stay empty unless the upload handlers or client script filled the
                // hidden fields, so an empty string is saved for any image not supplied.
                string CompanyInfPositionLogo = "", CompanyInfBacklogo = "", CompanyInfLogo="";

                if (hndBackground.Value.Trim() != "")
                {
                    // Drops the first character of the trimmed value and splits the rest on '!'.
                    // The eleventh piece (index 10) decides the orientation: "h" or "v" store the
                    // matching label plus the whole hidden value, and any other value leaves both
                    // fields empty.
                    string Newname = hndBackground.Value.Trim().Substring(1, hndBackground.Value.Trim().Length - 1);
                    string[] BackgroundFields = Newname.Split('!');

                    if (BackgroundFields[10] == "h")
                    {
                        // Horizontal label; the vertical branch below stores its own label the
                        // same way.
                        CompanyInfPositionLogo = "أفقی";
                        CompanyInfBacklogo = hndBackground.Value;
                    }
                    else if (BackgroundFields[10] == "v")
                    {
                        CompanyInfPositionLogo = "عمودی";
                        CompanyInfBacklogo = hndBackground.Value;
                    }
                }
                if (hdnlogo.Value.Trim() != "")
                {
                    CompanyInfLogo = hdnlogo.Value;
                }
                
               
                // Inserts with id 0. Most columns get fixed defaults, approval "X" and the current
                // time. The company name fills both the first name and the English first name.
                // LastPerson reads the first row of personl, so that read must return at least one
                // row.
                var save = sq.runsqlsave("Proc_ProviderSave", new
                {
                    ValtanorProviderId = 0,
                    ValtanorProviderNationalCode = "",
                    ValtanorProviderFirstName = TXTCompanyInfName.Text,
                    ValtanorProviderLastName = "",
                    ValtanorProviderEconomicalCode = "",
                    ValtanorProviderCardexNumber = "",
                    ValtanorProviderSexId = 58,
                    ValtanorProviderBirthDate = DateTime.Now,
                    ValtanorProviderMaritalStatus = 0,
                    ValtanorProviderChildCount = 0,
                    ValtanorProviderFatherCredit = 0,
                    ValtanorProviderFatherName = "",
                    ValtanorProviderFirstnameEN = TXTCompanyInfName.Text,
                    ValtanorProviderLastnameEN = "",
                    ValtanorProviderFatherNameEN = "",
                    ValtanorProviderReagentId = 0,
                    ValtanorProviderCardexOwner = 0,
                    ValtanorProviderGroupId = DrpCompanyInfGroupID.SelectedValue,
                    ValtanorProviderAbout = "",
                    ValtanorProviderServices = "",
                    ValtanorProviderShortAbout = TXTCompanyInfShortAbout.Text,
                    ValtanorProviderAddress = TXTCompanyInfAddress.Text,
                    ValtanorProviderCompanyAddress = "",
                    ValtanorProviderMobileNumber = "",
                    ValtanorProviderTel = TXTCompanyInfTel.Text,
                    ValtanorProviderAddressEn = TXTCompanyInfAddressen.Text,
                    ValtanorProviderCompanyAddressen = "",
                    ValtanorProviderFax = TXTCompanyInfFax.Text,
                    ValtanorProviderUrl = TXTCompanyInfUrl.Text,
                    ValtanorProviderEmail = TXTCompanyInfEmail.Text,
                    ValtanorProviderBank = "",
                    ValtanorProviderShaba = "",
                    ValtanorProviderAccountNumber = "",
                    ValtanorProviderBankBranch = "",
                    ValtanorProviderCardNumber = "",
                    ValtanorProviderAgencyNumber = "",
                    ValtanorProviderCvc2number = "",
                    ValtanorProviderCo2exp = "",
                    ValtanorProviderCardexnumberImg="",
                    ValtanorProviderApprove = "X",
                    ValtanorProviderCardex = "",
                    ValtanorProviderCounty = Dropcountry.SelectedValue,
                    ValtanorProviderMainLand = Dropmainland.SelectedValue,
                    ValtanorProviderCity = DropCity.SelectedValue,
                    ValtanorProviderSkill = "",
                    ValtanorProviderApproveDate = DateTime.Now,
                    ValtanorProviderImage = CompanyInfLogo,
                    ValtanorProviderSign ="",
                    ValtanorProviderHoghogi = 0,
                    ValtanorProviderEmpId = 0,
                    ValtanorProviderLastPerson = personl.Rows[0]["ValtanorEmployerName"].ToString(),
                    ValtanorProviderLastRegardDate = DateTime.Now.ToFaDate(),
                    ValtanorProviderRegisterUserNo = registeruser,
                    ValtanorProviderInfoConfirm = 0,
                    ValtanorRecivedPoint=0,
                    ValtanorDamagedPoint=0,
                    ValtanorExpertPoint=0,
                    ValtanorBackPictureHouse=CompanyInfBacklogo,
                    ValtanorPositionLogo=CompanyInfPositionLogo,
                    ValtanorProviderPhotographerShare=0,
                    ValtanorProviderPrintingShare=0

                });

                // Inside this branch HF_CompanyInf is already "0", so only the two type values
                // matter: 110, the first-load default, and 192 skip the filtered provider read.
                if (HF_CompanyInf.Value == "0" && hod_TypeID.Value != "110" && hod_TypeID.Value != "192")
                {
                    Session["msgsave"] = "step2";
                    // Quotes in the employee name are doubled so the name stays inside the LIKE
                    // string literal of the filter.
                    DataTable resultentry = sq.runsqlread("proc_Provider", new
                    {
                        constr = "sysuser",
                        style = "readfilterprint",
                        subsystem = "",
                        txtcommand = "/*Notsearch*/ *",
                        filter = "/*Notsearch*/ cast(valtanorprovider.valtanorproviderfirstname as nvarchar(200))+' '+cast(valtanorprovider.valtanorproviderlastname as nvarchar(200))+' و '+cast(ValtanorFranchiseTitle as nvarchar(200)) like '%" + Session["employname"].ToString().Replace("'", "''")+"%'",
                        userid = Session["UserID"],
                        langid = tfconstant.Lang0
                    });
                }
                else
                {
                    // Each path stores a different msgsave value ("step2", "step23", "step24"), so
                    // whatever reads it after the redirect can tell them apart.
                    Session["msgsave"] = "step23";
                }
                // Response.Redirect ends the request here, so nothing after the save runs on this
                // path.
                Response.Redirect("Index");
            }
            else
            {
                // The update path runs in three steps: a log call keyed by the provider id returns
                // a log number, the provider is saved, and a second log call records both numbers
                // together.
                long logno = 0;
                DataTable custinfolog = sq.runsqlread("proc_Provider", new
                {
                    constr = "sysuser",
                    style = "final",
                    subsystem = "1",
                    txtcommand = "LogProviderSave",
                    filter =HF_CompanyInf.Value,
                    userid = tfconstant.Userid.ToString(),
                    langid = tfconstant.Lang0
                });
                // Takes the first cell of the first row. If that cell is "57", logno is 57; if it
                // is not numeric, logno stays 0.
                long.TryParse(Convert.ToString(custinfolog.Rows[0][0]), out logno);
                // Unlike the insert path, the company list is always used here, whatever the type
                // value.
                DataTable personl = sq.runsqlread("Proc_CompanyInfRead", new
                {
                    ValtanorComInfID = 0,
                    ValtanorComInfLangID = tfconstant.Lang0,
                    ValtanorComInfEmpID = 0,
                    Search = ""
                });
                string CompanyInfPositionLogo = "", CompanyInfBacklogo = "", CompanyInfLogo="";
                if (hndBackground.Value.Trim() != "")
                {
                    string Newname = hndBackground.Value.Trim().Substring(1, hndBackground.Value.Trim().Length - 1);
                    string[] BackgroundFields = Newname.Split('!');

                    if (BackgroundFields[10] == "h")
                    {
                        CompanyInfPositionLogo = "أفقی";
                        CompanyInfBacklogo = hndBackground.Value;
                    }
                    else if (BackgroundFields[10] == "v")
                    {
                        CompanyInfPositionLogo = "عمودی";
                        CompanyInfBacklogo = hndBackground.Value;
                    }
                }
                if (hdnlogo.Value.Trim() != "")
                {
                    CompanyInfLogo = hdnlogo.Value;
                }

                // Same columns as the insert, except that the id is the loaded provider and
                // RegisterUserNo is the session UserID. The trailing .Tables[0].Rows[0][0] keeps
                // only the first cell the procedure returns.
                var save = sq.runsqlsave("Proc_ProviderSave", new
                {
                    ValtanorProviderId = HF_CompanyInf.Value,
                    ValtanorProviderNationalCode = "",
                    ValtanorProviderFirstName = TXTCompanyInfName.Text,
                    ValtanorProviderLastName = "",
                    ValtanorProviderEconomicalCode = "",
                    ValtanorProviderCardexNumber = "",
                    ValtanorProviderSexId = 58,
                    ValtanorProviderBirthDate = DateTime.Now,
                    ValtanorProviderMaritalStatus = 0,
                    ValtanorProviderChildCount = 0,
                    ValtanorProviderFatherCredit = 0,
                    ValtanorProviderFatherName = "",
                    ValtanorProviderFirstnameEN = TXTCompanyInfName.Text,
                    ValtanorProviderLastnameEN = "",
                    ValtanorProviderFatherNameEN = "",
                    ValtanorProviderReagentId = 0,
                    ValtanorProviderCardexOwner = 0,
                    ValtanorProviderGroupId = DrpCompanyInfGroupID.SelectedValue,
                    ValtanorProviderAbout = "",
                    ValtanorProviderServices = "",
                    ValtanorProviderShortAbout = TXTCompanyInfShortAbout.Text,
                    ValtanorProviderAddress = TXTCompanyInfAddress.Text,
                    ValtanorProviderCompanyAddress = "",
                    ValtanorProviderMobileNumber = "",
                    ValtanorProviderTel = TXTCompanyInfTel.Text,
                    ValtanorProviderAddressEn = TXTCompanyInfAddressen.Text,
                    ValtanorProviderCompanyAddressen = "",
                    ValtanorProviderFax = TXTCompanyInfFax.Text,
                    ValtanorProviderUrl = TXTCompanyInfUrl.Text,
                    ValtanorProviderEmail = TXTCompanyInfEmail.Text,
                    ValtanorProviderBank = "",
                    ValtanorProviderShaba = "",
                    ValtanorProviderAccountNumber = "",
                    ValtanorProviderBankBranch = "",
                    ValtanorProviderCardNumber = "",
                    ValtanorProviderAgencyNumber = "",
                    ValtanorProviderCvc2number = "",
                    ValtanorProviderCo2exp = "",
                    ValtanorProviderCardexnumberImg="",
                    ValtanorProviderApprove = "X",
                    ValtanorProviderCardex = "",
                    ValtanorProviderCounty = Dropcountry.SelectedValue,
                    ValtanorProviderMainLand = Dropmainland.SelectedValue,
                    ValtanorProviderCity = DropCity.SelectedValue,
                    ValtanorProviderSkill = "",
                    ValtanorProviderApproveDate = DateTime.Now,
                    ValtanorProviderImage = CompanyInfLogo,
                    ValtanorProviderSign ="",
                    ValtanorProviderHoghogi = 0,
                    ValtanorProviderEmpId =0,
                    ValtanorProviderLastPerson =personl.Rows[0]["ValtanorEmployerName"].ToString(),
                    ValtanorProviderLastRegardDate = DateTime.Now.ToFaDate(),
                    ValtanorProviderRegisterUserNo = Session["UserID"],
                    ValtanorProviderInfoConfirm = 0,
                    ValtanorRecivedPoint =0,
                    ValtanorDamagedPoint=0,
                    ValtanorExpertPoint=0,
                    ValtanorBackPictureHouse=CompanyInfBacklogo,
                    ValtanorPositionLogo=CompanyInfPositionLogo,
                    ValtanorProviderPhotographerShare=0,
                    ValtanorProviderPrintingShare=0
                }).Tables[0].Rows[0][0];

                // Runs after the update so the saved result is available. The filter joins the two
                // values with "**": logno 57 and save 903 give "57**903".
                sq.runsqlsave("proc_Provider", new
                {
                    constr = "sysuser",
                    style = "final",
                    subsystem = "1",
                    txtcommand = "LogProviderSaveLog",
                    filter = logno + "**" + save,
                    userid = tfconstant.Userid.ToString(),
                    langid = tfconstant.Lang0
                });

                Session["msgsave"] = "step24";
                Response.Redirect("Index");
            }
        }
    }
    #endregion

    #region Ced State City Company inf and check licensekey
    /// <summary>
    /// Checks the license and reloads the province list for the chosen country. The city list is
    /// emptied first so a city from the previous country cannot stay selected.
    /// </summary>
    protected void Dropcountry_SelectedIndexChanged(object sender, EventArgs e)
    {
        cheklicenkey();
        var Dropmainlanddata = sq.runsqlread("Proc_ValtanormainlandRead", new
        {
            ValtanormainlandId = 0,
            ValtanormainlandLangId = tfconstant.Lang0,
            ValtanormainlandCountryId = Dropcountry.SelectedValue,
            Search = "  ",
        });
        // A null result leaves both lists untouched.
        if (Dropmainlanddata != null)
        {
            DropCity.Items.Clear();
            Dropmainland.DataSource = Dropmainlanddata;
            Dropmainland.DataTextField = "ValtanormainlandName";
            Dropmainland.DataValueField = "ValtanormainlandId";
            Dropmainland.DataBind();
            // Placeholder with value "0" at the top, so nothing real is selected until the user
            // picks a province.
            Dropmainland.Items.Insert(0, new ListItem("استان را انتخاب کنید....", "0"));
        }
    }

    /// <summary>
    /// Checks the license, then binds the cities of the chosen province, replacing the previous
    /// items, and inserts a "0" placeholder at the top.
    /// </summary>
    protected void Dropmainland_SelectedIndexChanged(object sender, EventArgs e)
    {
        cheklicenkey();
        var DropCitydata = sq.runsqlread("Proc_ValtanorCityRead", new
        {
            ValtanorCityId = 0,
            ValtanorCityLangId = tfconstant.Lang0,
            ValtanorCityMainlandId = Dropmainland.SelectedValue,
            Search = "  ",
        });
        if (DropCitydata != null)
        {
            DropCity.DataSource = DropCitydata;
            DropCity.DataTextField = "ValtanorCityName";
            DropCity.DataValueField = "ValtanorCityId";
            DropCity.DataBind();
            DropCity.Items.Insert(0, new ListItem("شهر را انتخاب کنید....", "0"));
        }
      
    }

    #region Check InActive Licence Key
    /// <summary>
    /// Looks up a customer by the text in txtname. Only when the first row's approval flag is "X"
    /// does it read the license record for that customer and the current location choices. From
    /// that record's first row it refills the phone, name, hidden customer id and the three
    /// location dropdowns. Both reads are checked only for null, and each then reads Rows[0].
    /// </summary>
    protected void cheklicenkey()
    {
        var chk = sq.runsqlread("Proc_CustomerInfRead", new
        {
            ValtanorCustomerInfId = 0,
            ValtanorCustomerInfLangId = 0,
            Search = txtname.Text
        });
        if (chk != null)
        {
            if (chk.Rows[0]["ValtanorCustomerInfApprove"].ToString() == "X")
            {
                DataTable licenkey = sq.runsqlread("proc_licenkey", new
                {
                    Style = "read",
                    FromDate = "",
                    ToDate = "",
                    Approve = "",
                    CustomerInfName = chk.Rows[0]["ValtanorCustomerInfName"],
                    CustomerInfLastName = chk.Rows[0]["ValtanorCustomerInfLastName"],
                    licenkey = "",
                    CountServices = "",
                    EmployeeName = "",
                    Country = Dropcountry.SelectedValue,
                    MainLand = Dropmainland.SelectedValue,
                    City = DropCity.SelectedValue,
                    Homeki = "",
                    txtsearch = "",
                    AddedCV = "",
                    aparteman = "",
                    meterage = "",
                    OtagName = "",
                    Style_Paid = "",
                    BalanceTickets = "",
                    Type="",
                    PriceCountService="",
                    PriceCountvisit="",
                    PriceApprove=""
                });
                if (licenkey != null)
                {
                    TXTCompanyInfTel.Text = licenkey.Rows[0]["ValtanorCustomerInfCellNumber"].ToString();
                    txtname.Text = licenkey.Rows[0]["ValtanorCustomerInfName"].ToString() + ' ' + licenkey.Rows[0]["ValtanorCustomerInfLastName"].ToString();
                    HF_Cus.Value = licenkey.Rows[0]["ValtanorCustomerInfId"].ToString();
                    // When FindByValue returns null, IndexOf gives -1, and setting SelectedIndex
                    // to -1 clears the selection instead of keeping the old one.
                    Dropcountry.SelectedIndex = Dropcountry.Items.IndexOf(Dropcountry.Items.FindByValue(licenkey.Rows[0]["ValtanorCustomerInfcountryID"].ToString()));
                    Dropmainland.SelectedIndex = Dropmainland.Items.IndexOf(Dropmainland.Items.FindByValue(licenkey.Rows[0]["ValtanorCustomerInfmainlandID"].ToString()));
                    DropCity.SelectedIndex = DropCity.Items.IndexOf(DropCity.Items.FindByValue(licenkey.Rows[0]["ValtanorCustomerInfCityID"].ToString()));
                }


            }
        }
    }
    #endregion

    #endregion

    #region btn upload Logo

    /// <summary>
    /// Accepts the logo only when a file was chosen and both its extension and its content type are
    /// in the image lists.
    /// </summary>
    protected void btnSaveFile_Click(object sender, EventArgs e)
    {
        if (FileUploadLogoCompanyInf.PostedFile.FileName != "" && ImageExtensions.Contains(Path.GetExtension(FileUploadLogoCompanyInf.PostedFile.FileName).ToLower()))
        {
            if (FileUploadLogoCompanyInf.PostedFile.ContentType == "image/pjpeg" ||
                FileUploadLogoCompanyInf.PostedFile.ContentType == "image/gif" ||
                FileUploadLogoCompanyInf.PostedFile.ContentType == "image/png" ||
                FileUploadLogoCompanyInf.PostedFile.ContentType == "image/vnd.microsoft.icon" ||
                FileUploadLogoCompanyInf.PostedFile.ContentType == "image/jpeg" ||
                FileUploadLogoCompanyInf.PostedFile.ContentType == "image/bmp")
            {
                String FileExt = Path.GetExtension(FileUploadLogoCompanyInf.PostedFile.FileName);

                // The next number from the logo log becomes the file name, so 315 with ".png"
                // gives "315.png".
                long virtualname = sq.GetIdentity("ValtanorCompanyInfLogoLog");
                string New_FileName = virtualname + FileExt;

                #region "Save In File"

                string Path2 = @"favicon.ico/" + New_FileName;
                // Stored before the image is written, so a failure further on still leaves this
                // path in the hidden field that the save reads.
                hdnlogo.Value = Path2;

                Path2 = Path2.Replace("\\", "/");
                var img = System.Drawing.Image.FromStream(FileUploadLogoCompanyInf.PostedFile.InputStream);

                int Oheight = img.Height;
                int Owidth = img.Width;

                #region Calculation image size
                int Height;
                int Width;

                // Fits the image inside 150 wide and 100 high and keeps the aspect ratio, using
                // integer division. 600x300 becomes 150x75. 300x600 first becomes 150x300, then
                // 50x100. 120x240 becomes 50x100. 400x101 becomes 150x37, because 37.875 is
                // truncated. Images that already fit keep their size.
                if (Owidth > 150)
                {
                    Height = (Oheight * 150) / Owidth;
                    Width = 150;

                    if (Height > 100)
                    {
                        Width = (Width * 100) / Height;
                        Height = 100;
                    }
                }
                else
                {
                    Height = Oheight;
                    Width = Owidth;

                    if (Height > 100)
                    {
                        Width = (Width * 100) / Height;
                        Height = 100;
                    }
                    else
                    {
                        if (Owidth > 150)
                        {
                            Height = (Oheight * 150) / Owidth;
                            Width = 150;

                            if (Height > 100)
                            {
                                Width = (Width * 100) / Height;
                                Height = 100;
                            }
                        }
                    }
                }
                #endregion

                // Draws the image scaled to the computed size. The new bitmap and the source image
                // are disposed only after the file has been written.
                var bmp = new System.Drawing.Bitmap(img, Width, Height);
                ParsICTImage.ConvertImage convertImageClass = new ParsICTImage.ConvertImage();
                // Server.MapPath turns the relative path into a path under the application root,
                // so the folder must already exist there.
                convertImageClass.SaveImageWithoutCopyright(bmp, Server.MapPath(Path2));
                bmp.Dispose();
                img.Dispose();

                #endregion

                //Insert images Log
                DataTable ImgLogo = sq.runsqlread("Proc_CompanyInfLogoSave", new
                {
                    ValtanorCompanyInfLogoId = 0,
                    ValtanorCompanyInfLogoImageSrc = Path2,
                    ValtanorCompanyInfLogoCheck = "X"
                });
                HFImgLogo.Value = ImgLogo.Rows[0]["ValtanorCompanyInfLogoId"].ToString();

            }
        }

    }

    #endregion

    #region Btn upload background
    /// <summary>
    /// Same checks, numbering and resizing as the logo upload. The background is numbered from its
    /// own log, and the result goes into hndBackground for the save handler.
    /// </summary>
    protected void btnSaveBackgroundFile_Click(object sender, EventArgs e)
    {
        if (FileUploadBakgroundCompanyInf.PostedFile.FileName != "" && ImageExtensions.Contains(Path.GetExtension(FileUploadBakgroundCompanyInf.PostedFile.FileName).ToLower()))
        {
            if (FileUploadBakgroundCompanyInf.PostedFile.ContentType == "image/pjpeg" ||
                FileUploadBakgroundCompanyInf.PostedFile.ContentType == "image/gif" ||
                FileUploadBakgroundCompanyInf.PostedFile.ContentType == "image/png" ||
                FileUploadBakgroundCompanyInf.PostedFile.ContentType == "image/vnd.microsoft.icon" ||
                FileUploadBakgroundCompanyInf.PostedFile.ContentType == "image/jpeg" ||
                FileUploadBakgroundCompanyInf.PostedFile.ContentType == "image/bmp")
            {
                String FileExt = Path.GetExtension(FileUploadBakgroundCompanyInf.PostedFile.FileName);

                long virtualname = sq.GetIdentity("ValtanorCompanyInfBackgroundWebLog");
                string New_FileName = virtualname + FileExt;

                #region "Save In File"

                string Path2 = @"favicon.ico/" + New_FileName;
                hndBackground.Value = Path2;

                Path2 = Path2.Replace("\\", "/");
                var img = System.Drawing.Image.FromStream(FileUploadBakgroundCompanyInf.PostedFile.InputStream);

                int Oheight = img.Height;
                int Owidth = img.Width;

                #region Calculation image size
                int Height;
                int Width;

                if (Owidth > 150)
                {
                    Height = (Oheight * 150) / Owidth;
                    Width = 150;

                    if (Height > 100)
                    {
                        Width = (Width * 100) / Height;
                        Height = 100;
                    }
                }
                else
                {
                    Height = Oheight;
                    Width = Owidth;

                    if (Height > 100)
                    {
                        Width = (Width * 100) / Height;
                        Height = 100;
                    }
                    else
                    {
                        if (Owidth > 150)
                        {
                            Height = (Oheight * 150) / Owidth;
                            Width = 150;

                            if (Height > 100)
                            {
                                Width = (Width * 100) / Height;
                                Height = 100;
                            }
                        }
                    }
                }
                #endregion

                var bmp = new System.Drawing.Bitmap(img, Width, Height);
                ParsICTImage.ConvertImage convertImageClass = new ParsICTImage.ConvertImage();
                convertImageClass.SaveImageWithoutCopyright(bmp, Server.MapPath(Path2));
                bmp.Dispose();
                img.Dispose();

                #endregion


                //Insert images Log
                DataTable Backg = sq.runsqlread("Proc_CompanyInfBackgroundWebSave", new
                {
                    ValtanorCompanyInfBackgroundWebId = 0,
                    ValtanorCompanyInfBackgroundWebImageSrc = New_FileName,
                    ValtanorCompanyInfBackgroundWebCustomerCommentId = 0,
                    ValtanorCompanyInfBackgroundWebCheck = "X",
                    ValtanorCompanyInfBackgroundWebType = "H",
                    ValtanorCompanyInfBackgroundWebHeight = "0",
                    ValtanorCompanyInfBackgroundWebWidth = "0"
                });
                // Combines the new log id and the path with "$". Id 42 and "…/315.jpg" give
                // "42$…/315.jpg".
                hndOrginalBackground.Value = Backg.Rows[0]["ValtanorCompanyInfBackgroundWebId"] + "$" + Path2;
            }
        }
    }

    #endregion

    #region Get CompanyInf
    /// <summary>
    /// Does nothing when the selected item's text is empty.
    /// </summary>
    protected void drpCompanyInf_SelectedIndexChanged(object sender, EventArgs e)
    {

        if (drpCompanyInf.SelectedItem.Text != "")
        {
            // The id goes in as a bound parameter, and the old parameters are cleared first so
            // repeated selections do not add duplicates.
            SqlDataSource1.SelectCommand = "SELECT * FROM [ValtanorCompanyInfTbl] WHERE ([ValtanorCompanyInfId] = @ValtanorCompanyInfId)";
            SqlDataSource1.SelectParameters.Clear();
            SqlDataSource1.SelectParameters.Add("ValtanorCompanyInfId", drpCompanyInf.SelectedValue);

            // Searches by the session's search key, not by the selected company. The name,
            // location, hidden id and phone are all filled from the first customer row found.
            DataTable result1 = sq.runsqlread("Proc_CustomerInfRead", new
            {
                ValtanorCustomerInfId = 0,
                ValtanorCustomerInfLangId = tfconstant.Lang0,
                Search = Session["searchkeyvalue"]
            });

            if (result1 != null)
            {

                txtname.Text = result1.Rows[0]["ValtanorCustomerInfName"].ToString() + ' ' + result1.Rows[0]["ValtanorCustomerInfLastName"].ToString();

                Dropcountry.SelectedIndex = Dropcountry.Items.IndexOf(Dropcountry.Items.FindByValue(result1.Rows[0]["ValtanorCustomerInfcountryID"].ToString()));
                Dropmainland.SelectedIndex = Dropmainland.Items.IndexOf(Dropmainland.Items.FindByValue(result1.Rows[0]["ValtanorCustomerInfmainlandID"].ToString()));
                DropCity.SelectedIndex = DropCity.Items.IndexOf(DropCity.Items.FindByValue(result1.Rows[0]["ValtanorCustomerInfCityID"].ToString()));
                HF_Cus.Value = result1.Rows[0]["ValtanorCustomerInfId"].ToString();
                TXTCompanyInfTel.Text = result1.Rows[0]["ValtanorCustomerInfCellNumber"].ToString();
            }
        }
    }
    #endregion
    #region Copy List Customer Load
    /// <summary>
    /// Same lookup and "first last****id" format as GetCompletionList, but matching lower-cases
    /// both sides, so "ali" matches "Ali Rezai****12". It also returns an empty list when no user
    /// is logged in.
    /// </summary>
    [System.Web.Script.Services.ScriptMethod()]
    [System.Web.Services.WebMethod(EnableSession = true)]
    public static List<string> GetautocompleteComInf(string prefixText)
    {
        if (HttpContext.Current.Session["useru"] == null || HttpContext.Current.Session["useru"].ToString() == "")
            return new List<string>();
        ConnectionManager.SQLDB sq = new SQLDB(ConnectionManager.DbSetting.SqlDbSetting.SqlSupport.ConnectionString);
        var result = sq.runsqlread("Proc_CustomerInfRead", new
        {
            ValtanorCustomerInfId = 0,
            ValtanorCustomerInfLangId = tfconstant.Lang0,
            Search = prefixText
        });
        List<string> data = result.AsEnumerable()
            .Select(r => r.Field<string>("ValtanorCustomerInfName") + " " + r.Field<string>("ValtanorCustomerInfLastName") + "****" + r.Field<string>("ValtanorCustomerInfId"))
            .Where(r =>
                 r.ToLower().Contains(prefixText.ToLower())
            ).ToList();
        return data;
    }

    #endregion
}
