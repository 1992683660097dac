/*
 * Serves a form page that registers one company. On the first request it fills the mainland,
 * country and city drop-downs as a cascade, and fills the group drop-down plus that group's
 * keyword checkbox list; the SelectedIndexChanged handlers rebind the dependent lists when the
 * user picks another parent. On submit, Button1_Click creates a GUID as the company key, derives
 * the next numeric company code from the current maximum, and inserts the company row. It then
 * inserts child rows keyed by that GUID: one per accepted JPEG upload after resizing, one per
 * non-empty social link, two statistics rows, one per ticked keyword and one per ticked weekday.
 * Every query assigns the mapped application root to DBManager.DBConnection.Cnn and builds its own
 * SqlConnection from that value. The steps run one after another with no shared transaction, so an
 * exception part way leaves the rows already written in place.
 */
using System;
using System.Data.SqlClient;
using System.Data;

public partial class inputFile : System.Web.UI.Page
{
    /// <summary>
    /// The lists are bound only on the first request. On a postback they are not rebound here, so
    /// the selections that come back with the form are what the button and SelectedIndexChanged
    /// handlers read.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        // Without this guard every postback would rebuild the lists before the event handlers run,
        // and the handlers would then read freshly bound lists instead of the user's choices.
        if (!IsPostBack)
        {
            // Order matters here. BindCountry filters by Dropmainland.SelectedValue and BindCity
            // filters by Dropcountry.SelectedValue, so each parent list must be bound before its
            // child. Right after binding, a drop-down that has items reports its first item as
            // selected, so the cascade starts from the first mainland and that mainland's first
            // country.
            BindMainLand();
            BindCountry();
            BindCity();
           
            // The group list is bound before the keyword list because AddChkValtanorKeyword
            // filters by DrpCompanyInfGroupID.SelectedValue, which only holds a group once this
            // list has items.
            MainSelectGroup();
            AddChkValtanorKeyword();
        }
    }

    /// <summary>
    /// Loads the keywords of the group currently selected in DrpCompanyInfGroupID, sorted by name,
    /// into the CHKValtanorKeyword checkbox list. It runs on the first load and again whenever the
    /// group changes. Button1_Click later walks this list and saves the values of the ticked items.
    /// </summary>
    void AddChkValtanorKeyword()
    {
        DataTable Select_DT = new DataTable();
        BussinessRules.injection Function = new BussinessRules.injection();
        string SelectQuery = "select ValtanorgroupID,ValtanorKeywordName,ValtanorKeywordID as ValtanorKeywordID from ValtanorKeyword where ValtanorgroupID=@ValtanorgroupID order by ValtanorKeywordName asc";
        // Every data method repeats this assignment just before it builds a connection from
        // DBManager.DBConnection.Cnn. The SqlConnection constructor on the next line reads the
        // property at that moment, so the assignment must stay ahead of it.
        DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);

        SqlDataAdapter Select_Command = new SqlDataAdapter(SelectQuery, new SqlConnection(DBManager.DBConnection.Cnn));
        // The selected group goes in as a parameter rather than being concatenated into the SQL
        // text, so its content is sent to the server as data.
        Select_Command.SelectCommand.Parameters.AddWithValue("@ValtanorgroupID", this.DrpCompanyInfGroupID.SelectedValue.ToString());

        DataSet Select_DS = new DataSet();
        // Fill opens the adapter's closed connection itself and closes it again when it finishes,
        // which is why no Open or Close call appears in this method. When no keyword matches, the
        // table still gets its columns but has zero rows, and the bound checkbox list ends up
        // empty.
        Select_Command.Fill(Select_DT);
        CHKValtanorKeyword.DataSource = Select_DT;
        CHKValtanorKeyword.DataBind();

        // DataBind has already copied the rows into the control's list items, so disposing the
        // adapter and the table afterwards does not empty the list.
        Select_Command.Dispose();
        Select_DT.Dispose();
        Select_DS.Dispose();
    }



    /// <summary>
    /// Fills Dropmainland with every mainland, ordered by ValtanormainlandIndex. The query has no
    /// filter, so this list is the root of the mainland, country and city cascade.
    /// </summary>
    void BindMainLand()
    {
        DataTable Select_DT = new DataTable();
        BussinessRules.injection Function = new BussinessRules.injection();
        string SelectQuery = "select ValtanormainlandName,ValtanormainlandID as ValtanormainlandID from Valtanormainland  order by ValtanormainlandIndex asc";

        DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
        SqlDataAdapter Select_Command = new SqlDataAdapter(SelectQuery, new SqlConnection(DBManager.DBConnection.Cnn));

        DataSet Select_DS = new DataSet();
        // As in the other bind methods, Fill opens and closes the connection on its own.
        Select_Command.Fill(Select_DT);
        Dropmainland.DataSource = Select_DT;
        Dropmainland.DataBind();

        Select_DS.Dispose();
        Select_Command.Dispose();
        Select_DT.Dispose();
    }



    /// <summary>
    /// Fills Dropcountry with the countries whose ValtanormainlandID equals the current mainland
    /// selection, ordered by ValtanorcountryIndex. It is called on the first load and from
    /// Dropmainland_SelectedIndexChanged. Callers then run BindCity, because until that call the
    /// city list still belongs to the previously selected country.
    /// </summary>
    void BindCountry()
    {
        DataTable Select_DT = new DataTable();
        BussinessRules.injection Function = new BussinessRules.injection();
        string SelectQuery = "select ValtanorcountryName,ValtanorcountryID as ValtanorcountryID from Valtanorcountry where ValtanormainlandID=@ValtanormainlandID  order by ValtanorcountryIndex asc";
        DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);

        SqlDataAdapter Select_Command = new SqlDataAdapter(SelectQuery, new SqlConnection(DBManager.DBConnection.Cnn));
        // Dropmainland.SelectedValue is read at call time, so the mainland list must already be
        // bound or changed by the user. For example, after the user picks the second mainland,
        // only countries that carry that mainland's ID are returned.
        Select_Command.SelectCommand.Parameters.AddWithValue("@ValtanormainlandID", this.Dropmainland.SelectedValue.ToString());

        DataSet Select_DS = new DataSet();
        Select_Command.Fill(Select_DT);
        Dropcountry.DataSource = Select_DT;
        Dropcountry.DataBind();

        Select_DS.Dispose();
        Select_Command.Dispose();
        Select_DT.Dispose();
    }


    /// <summary>
    /// Fills DropCity with the cities of the country selected in Dropcountry. The query has no
    /// ORDER BY, so the cities come in whatever order the database returns rather than in a defined
    /// sort.
    /// </summary>
    void BindCity()
    {
        DataTable Select_DT = new DataTable();
        BussinessRules.injection Function = new BussinessRules.injection();
        string SelectQuery = "select ValtanorCityName,ValtanorCityID as ValtanorCityID from ValtanorCity where ValtanorcountryID=@ValtanorcountryID  ";
        DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);

        SqlDataAdapter Select_Command = new SqlDataAdapter(SelectQuery, new SqlConnection(DBManager.DBConnection.Cnn));
        // Reads Dropcountry's selection at call time, so BindCountry must already have run
        // whenever the mainland changed.
        Select_Command.SelectCommand.Parameters.AddWithValue("@ValtanorcountryID", this.Dropcountry.SelectedValue.ToString());

        DataSet Select_DS = new DataSet();
        Select_Command.Fill(Select_DT);
        DropCity.DataSource = Select_DT;
        DropCity.DataBind();

        Select_DS.Dispose();
        Select_Command.Dispose();
        Select_DT.Dispose(); 
    }


    /// <summary>
    /// Saves the whole form as one new company. The GUID created first is the key that ties every
    /// later insert (images, social links, statistics, keywords, day times) to the company row.
    /// Each child row's own ID is that GUID plus a fixed suffix such as -Pic1, -Insta, -c2, -3 or
    /// -d5. The steps run in sequence on separate connections. An exception in any step stops the
    /// ones after it, and the success text in Label2 is then not set.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        //////// ایجاد کد یکتا
        string CompanyInfID = System.Guid.NewGuid().ToString();
        BussinessRules.injection Function = new BussinessRules.injection();


        //////محاسبه کد شرکت
        string sql;
        sql = "";
        DataSet ds = new DataSet();
        SqlConnection myConnection = new SqlConnection(DBManager.DBConnection.Cnn);
        // MAX over an empty table still returns exactly one row, with a NULL value, so the row
        // read below always exists.
        SqlDataAdapter myCommand = new SqlDataAdapter("SELECT MAX(CompanyInfCode) FROM ValtanorCompanyInf", myConnection);
        myCommand.Fill(ds);
        int CompanyInfCode;
        try
        {
            // The next code is the current maximum plus one: if the highest CompanyInfCode is 257,
            // the new company gets 258. A NULL maximum from an empty table arrives as DBNull,
            // which Convert.ToInt32 cannot convert, so control falls to the catch below.
            CompanyInfCode = Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[0]) + 1;
        }
        catch
        {
            // This is the starting code whenever the maximum is missing or cannot be converted to
            // an int. With an empty table the first company gets 100, and the next one gets 101.
            CompanyInfCode = 100;
        }
        // Fill already closed the connection it opened, so this Close finds the connection closed
        // and has no further effect.
        myConnection.Close();
        ds.Dispose();
        myCommand.Dispose();
        //////////////// ثبت اطلاعات عمومی شرکت
        SqlCommand Insert_Command = new SqlCommand();
        // The statement names twenty-five columns, and each placeholder is bound to a same-named
        // parameter below. Every placeholder needs its Add call; if one is missing, the server
        // rejects the statement because of an undeclared variable.
        sql = " INSERT INTO ValtanorCompanyInf ([CompanyInfID],[CompanyInfMainLandID],[CompanyInfCountryID],[CompanyInfGroupID],[CompanyInfUserID],[CompanyInfName],[CompanyInfCode],[CompanyInfAbout],[CompanyInfServices],[CompanyInfShortAbout],[CompanyInfCityID],[CompanyInfTel],[CompanyInfFax],[CompanyInfAddress],[CompanyInfAddressen],[CompanyInfEmail],[CompanyInfUrl],[CompanyInfVideo],[CompanyInfKeyword],[CompanyInfDesc],[CompanyInfGoogle],[CompanyInfRegDate],[CompanyInfUpDate],[CompanyInfShow],[CompanyInfRating]) VALUES (@CompanyInfID,@CompanyInfMainLandID,@CompanyInfCountryID,@CompanyInfGroupID,@CompanyInfUserID,@CompanyInfName,@CompanyInfCode,@CompanyInfAbout,@CompanyInfServices,@CompanyInfShortAbout,@CompanyInfCityID,@CompanyInfTel,@CompanyInfFax,@CompanyInfAddress,@CompanyInfAddressen,@CompanyInfEmail,@CompanyInfUrl,@CompanyInfVideo,@CompanyInfKeyword,@CompanyInfDesc,@CompanyInfGoogle,@CompanyInfRegDate,@CompanyInfUpDate,@CompanyInfShow,@CompanyInfRating) ";
        Insert_Command.CommandText = sql;
        DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
        SqlConnection myConnection1 = new SqlConnection(DBManager.DBConnection.Cnn);
        // myConnection1 and Insert_Command are used again at the end of this method. The first
        // statistics insert reopens this connection and puts new SQL into this command.
        myConnection1.Open();
        Insert_Command.Connection = myConnection1;
        Insert_Command.CommandType = CommandType.Text;
        Insert_Command.Parameters.Add("@CompanyInfID", SqlDbType.NVarChar).Value = CompanyInfID;
        // The mainland, country, group and city IDs are the drop-down selections as posted back,
        // stored as text.
        Insert_Command.Parameters.Add("@CompanyInfMainLandID", SqlDbType.NVarChar).Value = this.Dropmainland.SelectedValue.ToString();
        Insert_Command.Parameters.Add("@CompanyInfCountryID", SqlDbType.NVarChar).Value = this.Dropcountry.SelectedValue.ToString();
        Insert_Command.Parameters.Add("@CompanyInfGroupID", SqlDbType.NVarChar).Value = this.DrpCompanyInfGroupID.SelectedValue.ToString();
        // Every company saved through this page gets this same fixed user ID string.
        Insert_Command.Parameters.Add("@CompanyInfUserID", SqlDbType.NVarChar).Value = "d4919080-a781-4f4a-b50a-6998aa6a43d2";
        Insert_Command.Parameters.Add("@CompanyInfName", SqlDbType.NVarChar).Value = this.TXTCompanyInfName.Text;
        
        // This is the code computed above from MAX(CompanyInfCode) plus one, or 100 when there is
        // no earlier code.
        Insert_Command.Parameters.Add("@CompanyInfCode", SqlDbType.Int).Value = CompanyInfCode;
        // About and Services are sent as NText, while the other free-text fields go as NVarChar.
        Insert_Command.Parameters.Add("@CompanyInfAbout", SqlDbType.NText).Value = this.TXTCompanyInfAbout.Text;
        Insert_Command.Parameters.Add("@CompanyInfServices", SqlDbType.NText).Value = this.TXTCompanyInfServices.Text;
        Insert_Command.Parameters.Add("@CompanyInfShortAbout", SqlDbType.NVarChar).Value = this.TXTCompanyInfShortAbout.Text;
        Insert_Command.Parameters.Add("@CompanyInfCityID", SqlDbType.NVarChar).Value = this.DropCity.SelectedValue.ToString();
        Insert_Command.Parameters.Add("@CompanyInfTel", SqlDbType.NVarChar).Value = this.TXTCompanyInfTel.Text;
        Insert_Command.Parameters.Add("@CompanyInfFax", SqlDbType.NVarChar).Value = this.TXTCompanyInfFax.Text;
        Insert_Command.Parameters.Add("@CompanyInfAddress", SqlDbType.NVarChar).Value = this.TXTCompanyInfAddress.Text;
        Insert_Command.Parameters.Add("@CompanyInfAddressen", SqlDbType.NVarChar).Value = this.TXTCompanyInfAddressen.Text;
        Insert_Command.Parameters.Add("@CompanyInfEmail", SqlDbType.NVarChar).Value = this.TXTCompanyInfEmail.Text;
        Insert_Command.Parameters.Add("@CompanyInfUrl", SqlDbType.NVarChar).Value = this.TXTCompanyInfUrl.Text;
        Insert_Command.Parameters.Add("@CompanyInfVideo", SqlDbType.NVarChar).Value = this.TXTCompanyInfVideo.Text;
        Insert_Command.Parameters.Add("@CompanyInfKeyword", SqlDbType.NVarChar).Value = this.TXTCompanyInfKeyword.Text;
        Insert_Command.Parameters.Add("@CompanyInfDesc", SqlDbType.NVarChar).Value = this.TXTCompanyInfDesc.Text;
        Insert_Command.Parameters.Add("@CompanyInfGoogle", SqlDbType.NVarChar).Value = this.TXTGoogleMap.Text;
        // SqlDbType.Date sends only the date part of DateTime.Now. Both the registration date and
        // the update date are therefore set to today, with no time of day.
        Insert_Command.Parameters.Add("@CompanyInfRegDate", SqlDbType.Date).Value = DateTime.Now;
        Insert_Command.Parameters.Add("@CompanyInfUpDate", SqlDbType.Date).Value = DateTime.Now;
        // New companies are saved with CompanyInfShow set to "1".
        Insert_Command.Parameters.Add("@CompanyInfShow", SqlDbType.NChar).Value = "1";

        int RatingCompany = 0;

        // An empty rating box stores 999. Otherwise the text is parsed as a 16-bit integer, so
        // "12" gives 12. Text that is not a number, or that lies outside -32768 to 32767, makes
        // Convert.ToInt16 throw. Because this parse runs before ExecuteNonQuery, no company row is
        // written in that case and the handler stops.
        if (this.TXTCompanyInfRating.Text == "")
        { 
            RatingCompany = 999;
        }
        else
        { RatingCompany = Convert.ToInt16(this.TXTCompanyInfRating.Text); }

        Insert_Command.Parameters.Add("@CompanyInfRating", SqlDbType.Int).Value = RatingCompany;

        // The company row is written here, before any image, social, statistics, keyword or
        // day-time row. Every child row inserted later therefore points to a CompanyInfID that
        // already exists.
        Insert_Command.ExecuteNonQuery();
        myConnection1.Close();
        Insert_Command.Dispose();

        ////// مشخص کردن اندازه تصویر

        double UploadImageSizeHeight = 0;
        // Both size variables are shared by the five upload blocks below. Each block overwrites
        // them with its own image's size before it tests them.
        double UploadImageSizeWidth = 0;

        ////// آپلود بنر
        if (this.FileUploadBannerUp.HasFile)
        {
            // Only the extension of the file name sent by the client is examined, and FileInfo is
            // used here just to split that extension off. For example, "Banner.JPG" gives ".JPG".
            System.IO.FileInfo UploadFile = new System.IO.FileInfo(this.FileUploadBannerUp.FileName);
            string FileType = UploadFile.Extension;
            // ToLower makes the test case-insensitive, so .JPG and .Jpeg pass. Any other
            // extension, .png included, sets the format message in Label3 and skips this upload,
            // while the rest of the handler goes on.
            if (FileType.ToLower() == ".jpg" || FileType.ToLower() == ".jpeg")
            {
                // The posted stream is decoded only to read the image size; for a bitmap such as a
                // JPEG, PhysicalDimension gives width and height in pixels. If the content cannot
                // be decoded as an image, FromStream throws and ends the handler, with the company
                // row already saved.
                System.Drawing.Image UploadReader = System.Drawing.Image.FromStream(this.FileUploadBannerUp.PostedFile.InputStream);

                UploadImageSizeHeight = UploadReader.PhysicalDimension.Height;

                UploadImageSizeWidth = UploadReader.PhysicalDimension.Width;
                UploadReader.Dispose();
                // The banner must be at least 1000 pixels wide and 320 high, and both limits
                // apply. A 1200 x 300 upload fails on its height, while a 1000 x 320 upload
                // passes. Convert.ToUInt64 rounds the double sizes to whole numbers before the
                // comparison.
                if ((Convert.ToUInt64(UploadImageSizeHeight) < 320) || (Convert.ToUInt64(UploadImageSizeWidth) < 1000))
                {
                    // A too-small image only sets this message. The company row stays saved, and
                    // the remaining uploads and inserts still run. Label3 is shared by all the
                    // upload blocks, so a later rejected upload replaces this text.
                    this.Label3.Text = "اندازه فایل از اندازه مورد نظر کوچکتر می باشد";

                }
                else
                {
                    // Hands the upload control to the resizing helper with a target of 1000 x 320,
                    // the Temp folder, the Up folder, and the company GUID as the file name.
                    ParsICTImage.ParsICTImage.IMG_ResizeBiGLit(this.FileUploadBannerUp, 1000, 320, @"\List_Images\Temp\", @"\List_Images\Up\", CompanyInfID);
                    // Deletes the file named GUID plus the original extension from
                    // List_Images\Temp under the application root. The banner, logo and group
                    // blocks all use the bare GUID as the name, and each one runs this delete
                    // before the next block handles its own file under the same Temp name.
                    System.IO.File.Delete(Server.MapPath(Request.ApplicationPath) + @"\List_Images\Temp\" + CompanyInfID + FileType);

                    //////////////// ثبت تصویر
                    SqlCommand Insert_Command3 = new SqlCommand();
                    // All image rows share this one table, and ValtanorCompanyInfImageType tells
                    // them apart. The blocks in this method use 1 for FileUploadBannerUp, 0 for
                    // FileUploadLogo, 2 for both gallery uploads and 3 for FileUploadimgGroup.
                    sql = " INSERT INTO ValtanorCompanyInfImage ([ValtanorCompanyInfImageID],[ValtanorCompanyInfID],[ValtanorCompanyInfImageFile],[ValtanorCompanyInfImageFileType],[ValtanorCompanyInfImageHint],[ValtanorCompanyInfImageType]) VALUES (@ValtanorCompanyInfImageID,@ValtanorCompanyInfID,@ValtanorCompanyInfImageFile,@ValtanorCompanyInfImageFileType,@ValtanorCompanyInfImageHint,@ValtanorCompanyInfImageType) ";
                    Insert_Command3.CommandText = sql;
                    DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
                    SqlConnection myConnection3 = new SqlConnection(DBManager.DBConnection.Cnn);
                    myConnection3.Open();
                    Insert_Command3.Connection = myConnection3;
                    Insert_Command3.CommandType = CommandType.Text;
                    // The row ID is the company GUID plus -Pic1, so each image slot of the same
                    // company gets a distinct ID.
                    Insert_Command3.Parameters.Add("@ValtanorCompanyInfImageID", SqlDbType.NVarChar).Value = CompanyInfID + "-Pic1";
                    Insert_Command3.Parameters.Add("@ValtanorCompanyInfID", SqlDbType.NVarChar).Value = CompanyInfID;
                    // The stored path has no extension; the extension sits separately in the
                    // FileType column, in the case the user's file name had. For example, the path
                    // is \List_Images\Up\ followed by the GUID, stored with .JPG.
                    Insert_Command3.Parameters.Add("@ValtanorCompanyInfImageFile", SqlDbType.NVarChar).Value = @"\List_Images\Up\" + CompanyInfID;
                    Insert_Command3.Parameters.Add("@ValtanorCompanyInfImageFileType", SqlDbType.NVarChar).Value = FileType;
                    // The hint is the text typed next to the upload control, and it is saved even
                    // when empty.
                    Insert_Command3.Parameters.Add("@ValtanorCompanyInfImageHint", SqlDbType.NVarChar).Value = this.TXTFileUploadBannerUp.Text;
                    Insert_Command3.Parameters.Add("@ValtanorCompanyInfImageType", SqlDbType.NVarChar).Value = "1";
                    Insert_Command3.ExecuteNonQuery();
                    myConnection3.Close();
                    Insert_Command3.Dispose();
                }

            }
            else
            {
                this.Label3.Text = "فرمت فایل مناسب نیست";
            }
        }

        ////// آپلود لوگو
        if (this.FileUploadLogo.HasFile)
        {
            // The logo follows the same flow as the banner, with a 150 x 150 minimum and target,
            // the Logo folder, row ID suffix -Pic0 and type "0".
            System.IO.FileInfo UploadFile = new System.IO.FileInfo(this.FileUploadLogo.FileName);
            string FileType = UploadFile.Extension;
            if (FileType.ToLower() == ".jpg" || FileType.ToLower() == ".jpeg")
            {

                System.Drawing.Image UploadReader = System.Drawing.Image.FromStream(this.FileUploadLogo.PostedFile.InputStream);

                UploadImageSizeHeight = UploadReader.PhysicalDimension.Height;

                UploadImageSizeWidth = UploadReader.PhysicalDimension.Width;
                UploadReader.Dispose();
                // Both sides must reach 150 pixels, so a 400 x 120 logo is rejected because of its
                // height.
                if ((Convert.ToUInt64(UploadImageSizeHeight) < 150) || (Convert.ToUInt64(UploadImageSizeWidth) < 150))
                {
                    this.Label3.Text = "اندازه فایل از اندازه مورد نظر کوچکتر می باشد";

                }
                else
                {
                    // Output goes to List_Images\Logo under the same bare GUID name the banner
                    // used in Up, so the two files differ only by folder.
                    ParsICTImage.ParsICTImage.IMG_ResizeBiGLit(this.FileUploadLogo, 150, 150, @"\List_Images\Temp\", @"\List_Images\Logo\", CompanyInfID);
                    System.IO.File.Delete(Server.MapPath(Request.ApplicationPath) + @"\List_Images\Temp\" + CompanyInfID + FileType);


                    //////////////// ثبت تصویر
                    SqlCommand Insert_Command4 = new SqlCommand();
                    sql = " INSERT INTO ValtanorCompanyInfImage ([ValtanorCompanyInfImageID],[ValtanorCompanyInfID],[ValtanorCompanyInfImageFile],[ValtanorCompanyInfImageFileType],[ValtanorCompanyInfImageHint],[ValtanorCompanyInfImageType]) VALUES (@ValtanorCompanyInfImageID,@ValtanorCompanyInfID,@ValtanorCompanyInfImageFile,@ValtanorCompanyInfImageFileType,@ValtanorCompanyInfImageHint,@ValtanorCompanyInfImageType) ";
                    Insert_Command4.CommandText = sql;
                    DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
                    SqlConnection myConnection4 = new SqlConnection(DBManager.DBConnection.Cnn);
                    myConnection4.Open();
                    Insert_Command4.Connection = myConnection4;
                    Insert_Command4.CommandType = CommandType.Text;
                    // The -Pic0 suffix keeps the logo row apart from the banner row, -Pic1, of the
                    // same company.
                    Insert_Command4.Parameters.Add("@ValtanorCompanyInfImageID", SqlDbType.NVarChar).Value = CompanyInfID + "-Pic0";
                    Insert_Command4.Parameters.Add("@ValtanorCompanyInfID", SqlDbType.NVarChar).Value = CompanyInfID;
                    Insert_Command4.Parameters.Add("@ValtanorCompanyInfImageFile", SqlDbType.NVarChar).Value = @"\List_Images\Logo\" + CompanyInfID;
                    Insert_Command4.Parameters.Add("@ValtanorCompanyInfImageFileType", SqlDbType.NVarChar).Value = FileType;
                    Insert_Command4.Parameters.Add("@ValtanorCompanyInfImageHint", SqlDbType.NVarChar).Value = this.TXTFileUploadLogo.Text;
                    Insert_Command4.Parameters.Add("@ValtanorCompanyInfImageType", SqlDbType.NVarChar).Value = "0";
                    Insert_Command4.ExecuteNonQuery();
                    myConnection4.Close();
                    Insert_Command4.Dispose();
                }

            }

            else
            {
                this.Label3.Text = "فرمت فایل مناسب نیست";
            }
        }

        ////// آپلود تصویر گالری 1
        if (this.FileUploadimg1.HasFile)
        {
            // First gallery slot: the minimum and target are 732 wide by 355 high, and the image
            // is saved to ImageGallery as the GUID plus img1, with row ID suffix -img1 and type
            // "2".
            System.IO.FileInfo UploadFile = new System.IO.FileInfo(this.FileUploadimg1.FileName);
            string FileType = UploadFile.Extension;
            if (FileType.ToLower() == ".jpg" || FileType.ToLower() == ".jpeg")
            {
                System.Drawing.Image UploadReader = System.Drawing.Image.FromStream(this.FileUploadimg1.PostedFile.InputStream);

                UploadImageSizeHeight = UploadReader.PhysicalDimension.Height;

                UploadImageSizeWidth = UploadReader.PhysicalDimension.Width;
                UploadReader.Dispose();
                // For example, 800 x 400 passes, while 700 x 500 fails because its width is below
                // 732.
                if ((Convert.ToUInt64(UploadImageSizeHeight) < 355) || (Convert.ToUInt64(UploadImageSizeWidth) < 732))
                {
                    this.Label3.Text = "اندازه فایل از اندازه مورد نظر کوچکتر می باشد";

                }
                else
                {
                    ////// تغییر سایز تصویر
                    ParsICTImage.ParsICTImage.IMG_ResizeBiGLit(this.FileUploadimg1, 732, 355, @"\List_Images\Temp\", @"\List_Images\ImageGallery\", CompanyInfID + "img1");
                    // Here the Temp name carries the img1 suffix, matching the name passed to the
                    // resize call, so the delete targets this slot's file.
                    System.IO.File.Delete(Server.MapPath(Request.ApplicationPath) + @"\List_Images\Temp\" + CompanyInfID + "img1" + FileType);

                    //////////////// ثبت تصویر
                    SqlCommand Insert_Command9 = new SqlCommand();
                    sql = " INSERT INTO ValtanorCompanyInfImage ([ValtanorCompanyInfImageID],[ValtanorCompanyInfID],[ValtanorCompanyInfImageFile],[ValtanorCompanyInfImageFileType],[ValtanorCompanyInfImageHint],[ValtanorCompanyInfImageType]) VALUES (@ValtanorCompanyInfImageID,@ValtanorCompanyInfID,@ValtanorCompanyInfImageFile,@ValtanorCompanyInfImageFileType,@ValtanorCompanyInfImageHint,@ValtanorCompanyInfImageType) ";
                    Insert_Command9.CommandText = sql;
                    DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
                    SqlConnection myConnection9 = new SqlConnection(DBManager.DBConnection.Cnn);
                    myConnection9.Open();
                    Insert_Command9.Connection = myConnection9;
                    Insert_Command9.CommandType = CommandType.Text;
                    Insert_Command9.Parameters.Add("@ValtanorCompanyInfImageID", SqlDbType.NVarChar).Value = CompanyInfID + "-img1";
                    Insert_Command9.Parameters.Add("@ValtanorCompanyInfID", SqlDbType.NVarChar).Value = CompanyInfID;
                    Insert_Command9.Parameters.Add("@ValtanorCompanyInfImageFile", SqlDbType.NVarChar).Value = @"\List_Images\ImageGallery\" + CompanyInfID + "img1";
                    Insert_Command9.Parameters.Add("@ValtanorCompanyInfImageFileType", SqlDbType.NVarChar).Value = FileType;
                    Insert_Command9.Parameters.Add("@ValtanorCompanyInfImageHint", SqlDbType.NVarChar).Value = this.TXTFileUploadimg1.Text;
                    // Both gallery slots use type "2". Their rows differ only by the -img1 and
                    // -img2 suffixes on the ID and the file name.
                    Insert_Command9.Parameters.Add("@ValtanorCompanyInfImageType", SqlDbType.NVarChar).Value = "2";
                    Insert_Command9.ExecuteNonQuery();
                    myConnection9.Close();
                    Insert_Command9.Dispose();
                }

            }

            else
            {
                this.Label3.Text = "فرمت فایل مناسب نیست";
            }
        }

        ////// آپلود تصویر گالری 2
        if (this.FileUploadimg2.HasFile)
        {
            // Second gallery slot, the same as the first apart from the img2 suffix in the saved
            // name, the Temp name and the row ID.
            System.IO.FileInfo UploadFile = new System.IO.FileInfo(this.FileUploadimg2.FileName);
            string FileType = UploadFile.Extension;
            if (FileType.ToLower() == ".jpg" || FileType.ToLower() == ".jpeg")
            {
                System.Drawing.Image UploadReader = System.Drawing.Image.FromStream(this.FileUploadimg2.PostedFile.InputStream);

                UploadImageSizeHeight = UploadReader.PhysicalDimension.Height;

                UploadImageSizeWidth = UploadReader.PhysicalDimension.Width;
                UploadReader.Dispose();
                if ((Convert.ToUInt64(UploadImageSizeHeight) < 355) || (Convert.ToUInt64(UploadImageSizeWidth) < 732))
                {
                    this.Label3.Text = "اندازه فایل از اندازه مورد نظر کوچکتر می باشد";

                }
                else
                {

                    ////// تغییر سایز تصویر
                    ParsICTImage.ParsICTImage.IMG_ResizeBiGLit(this.FileUploadimg2, 732, 355, @"\List_Images\Temp\", @"\List_Images\ImageGallery\", CompanyInfID + "img2");
                    // The Temp file deleted here is the GUID plus img2 plus the original
                    // extension, matching this slot's resize call.
                    System.IO.File.Delete(Server.MapPath(Request.ApplicationPath) + @"\List_Images\Temp\" + CompanyInfID + "img2" + FileType);


                    //////////////// ثبت تصویر
                    SqlCommand Insert_Command10 = new SqlCommand();
                    sql = " INSERT INTO ValtanorCompanyInfImage ([ValtanorCompanyInfImageID],[ValtanorCompanyInfID],[ValtanorCompanyInfImageFile],[ValtanorCompanyInfImageFileType],[ValtanorCompanyInfImageHint],[ValtanorCompanyInfImageType]) VALUES (@ValtanorCompanyInfImageID,@ValtanorCompanyInfID,@ValtanorCompanyInfImageFile,@ValtanorCompanyInfImageFileType,@ValtanorCompanyInfImageHint,@ValtanorCompanyInfImageType) ";
                    Insert_Command10.CommandText = sql;
                    DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
                    SqlConnection myConnection10 = new SqlConnection(DBManager.DBConnection.Cnn);
                    myConnection10.Open();
                    Insert_Command10.Connection = myConnection10;
                    Insert_Command10.CommandType = CommandType.Text;
                    Insert_Command10.Parameters.Add("@ValtanorCompanyInfImageID", SqlDbType.NVarChar).Value = CompanyInfID + "-img2";
                    Insert_Command10.Parameters.Add("@ValtanorCompanyInfID", SqlDbType.NVarChar).Value = CompanyInfID;
                    Insert_Command10.Parameters.Add("@ValtanorCompanyInfImageFile", SqlDbType.NVarChar).Value = @"\List_Images\ImageGallery\" + CompanyInfID + "img2";
                    Insert_Command10.Parameters.Add("@ValtanorCompanyInfImageFileType", SqlDbType.NVarChar).Value = FileType;
                    Insert_Command10.Parameters.Add("@ValtanorCompanyInfImageHint", SqlDbType.NVarChar).Value = this.TXTFileUploadimg2.Text;
                    // Same type "2" as the first gallery slot.
                    Insert_Command10.Parameters.Add("@ValtanorCompanyInfImageType", SqlDbType.NVarChar).Value = "2";
                    Insert_Command10.ExecuteNonQuery();
                    myConnection10.Close();
                    Insert_Command10.Dispose();
                }

            }

            else
            {
                this.Label3.Text = "فرمت فایل مناسب نیست";
            }
        }

        ////// آپلود تصویر گروه
        if (this.FileUploadimgGroup.HasFile)
        {
            // Group-image slot: the minimum and target are 370 wide by 293 high, and the image is
            // saved to List_Images\Group as the bare GUID, with row ID suffix -Pic3 and type "3".
            System.IO.FileInfo UploadFile = new System.IO.FileInfo(this.FileUploadimgGroup.FileName);
            string FileType = UploadFile.Extension;
            if (FileType.ToLower() == ".jpg" || FileType.ToLower() == ".jpeg")
            {
                System.Drawing.Image UploadReader = System.Drawing.Image.FromStream(this.FileUploadimgGroup.PostedFile.InputStream);

                UploadImageSizeHeight = UploadReader.PhysicalDimension.Height;

                UploadImageSizeWidth = UploadReader.PhysicalDimension.Width;
                UploadReader.Dispose();
                // The thresholds are written height first, while the resize call takes width then
                // height; both describe 370 x 293. For example, 400 x 300 passes and 360 x 300
                // fails on width.
                if ((Convert.ToUInt64(UploadImageSizeHeight) < 293) || (Convert.ToUInt64(UploadImageSizeWidth) < 370))
                {
                    this.Label3.Text = "اندازه فایل از اندازه مورد نظر کوچکتر می باشد";

                }
                else
                {
                    ////// تغییر سایز تصویر
                    ParsICTImage.ParsICTImage.IMG_ResizeBiGLit(this.FileUploadimgGroup, 370, 293, @"\List_Images\Temp\", @"\List_Images\Group\", CompanyInfID);
                    // Like the banner and logo blocks, this block uses the bare GUID as its Temp
                    // name and deletes that file before the social steps run.
                    System.IO.File.Delete(Server.MapPath(Request.ApplicationPath) + @"\List_Images\Temp\" + CompanyInfID + FileType);

                    //////////////// ثبت تصویر
                    SqlCommand Insert_Command5 = new SqlCommand();
                    sql = " INSERT INTO ValtanorCompanyInfImage ([ValtanorCompanyInfImageID],[ValtanorCompanyInfID],[ValtanorCompanyInfImageFile],[ValtanorCompanyInfImageFileType],[ValtanorCompanyInfImageHint],[ValtanorCompanyInfImageType]) VALUES (@ValtanorCompanyInfImageID,@ValtanorCompanyInfID,@ValtanorCompanyInfImageFile,@ValtanorCompanyInfImageFileType,@ValtanorCompanyInfImageHint,@ValtanorCompanyInfImageType) ";
                    Insert_Command5.CommandText = sql;
                    DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
                    SqlConnection myConnection5 = new SqlConnection(DBManager.DBConnection.Cnn);
                    myConnection5.Open();
                    Insert_Command5.Connection = myConnection5;
                    Insert_Command5.CommandType = CommandType.Text;
                    Insert_Command5.Parameters.Add("@ValtanorCompanyInfImageID", SqlDbType.NVarChar).Value = CompanyInfID + "-Pic3";
                    Insert_Command5.Parameters.Add("@ValtanorCompanyInfID", SqlDbType.NVarChar).Value = CompanyInfID;
                    Insert_Command5.Parameters.Add("@ValtanorCompanyInfImageFile", SqlDbType.NVarChar).Value = @"\List_Images\Group\" + CompanyInfID;
                    Insert_Command5.Parameters.Add("@ValtanorCompanyInfImageFileType", SqlDbType.NVarChar).Value = FileType;
                    Insert_Command5.Parameters.Add("@ValtanorCompanyInfImageHint", SqlDbType.NVarChar).Value = this.TXTFileUploadimgGroup.Text;
                    Insert_Command5.Parameters.Add("@ValtanorCompanyInfImageType", SqlDbType.NVarChar).Value = "3";
                    Insert_Command5.ExecuteNonQuery();
                    myConnection5.Close();
                    Insert_Command5.Dispose();
                }

            }

            else
            {
                this.Label3.Text = "فرمت فایل مناسب نیست";
            }
        }

        ////// ثبت شبکه اجتماعی
        if (this.TXTInsta.Text != "")
        {
            /////////////// ثبت شبکه اجتماعی اینستا
            DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
            // Each social block runs only when its textbox is not empty, and text made only of
            // spaces still counts and is saved. Rows go to ValtanorCompanyInfSocial with the ID
            // set to the GUID plus a network suffix and a type code: -Insta 0, -Telegram 1,
            // -FaceBook 2, -twitter 3, -Linkdin 4.
            SqlConnection myConnection1SocialNetwork = new SqlConnection(DBManager.DBConnection.Cnn);
            SqlCommand Insert_CommandSN = new SqlCommand();
            sql = " INSERT INTO ValtanorCompanyInfSocial ([ValtanorCompanyInfSocialID],[ValtanorCompanyInfID],[ValtanorCompanyInfSocialAddress],[ValtanorCompanyInfSocialType]) VALUES (@ValtanorCompanyInfSocialID,@ValtanorCompanyInfID,@ValtanorCompanyInfSocialAddress,@ValtanorCompanyInfSocialType) ";
            Insert_CommandSN.CommandText = sql;
            // Here the connection is opened after the command text is set. Either order works as
            // long as Open comes before ExecuteNonQuery.
            myConnection1SocialNetwork.Open();
            Insert_CommandSN.Connection = myConnection1SocialNetwork;
            Insert_CommandSN.CommandType = CommandType.Text;
            Insert_CommandSN.Parameters.Add("@ValtanorCompanyInfSocialID", SqlDbType.NVarChar).Value = CompanyInfID + "-Insta";
            Insert_CommandSN.Parameters.Add("@ValtanorCompanyInfID", SqlDbType.NVarChar).Value = CompanyInfID;
            // The address is stored exactly as typed, with no format check.
            Insert_CommandSN.Parameters.Add("@ValtanorCompanyInfSocialAddress", SqlDbType.NVarChar).Value = this.TXTInsta.Text;
            Insert_CommandSN.Parameters.Add("@ValtanorCompanyInfSocialType", SqlDbType.NVarChar).Value = "0";
            Insert_CommandSN.ExecuteNonQuery();
            myConnection1SocialNetwork.Close();
            Insert_CommandSN.Dispose();
        }

        ////// ثبت شبکه اجتماعی
        if (this.TXTTelegram.Text != "")
        {
            DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
            // Same as the Insta block, with suffix -Telegram and type "1".
            SqlConnection myConnection2SocialNetwork = new SqlConnection(DBManager.DBConnection.Cnn);
            SqlCommand Insert_CommandSN2 = new SqlCommand();
            sql = " INSERT INTO ValtanorCompanyInfSocial ([ValtanorCompanyInfSocialID],[ValtanorCompanyInfID],[ValtanorCompanyInfSocialAddress],[ValtanorCompanyInfSocialType]) VALUES (@ValtanorCompanyInfSocialID,@ValtanorCompanyInfID,@ValtanorCompanyInfSocialAddress,@ValtanorCompanyInfSocialType) ";
            Insert_CommandSN2.CommandText = sql;
            myConnection2SocialNetwork.Open();
            Insert_CommandSN2.Connection = myConnection2SocialNetwork;
            Insert_CommandSN2.CommandType = CommandType.Text;
            Insert_CommandSN2.Parameters.Add("@ValtanorCompanyInfSocialID", SqlDbType.NVarChar).Value = CompanyInfID + "-Telegram";
            Insert_CommandSN2.Parameters.Add("@ValtanorCompanyInfID", SqlDbType.NVarChar).Value = CompanyInfID;
            Insert_CommandSN2.Parameters.Add("@ValtanorCompanyInfSocialAddress", SqlDbType.NVarChar).Value = this.TXTTelegram.Text;
            Insert_CommandSN2.Parameters.Add("@ValtanorCompanyInfSocialType", SqlDbType.NVarChar).Value = "1";
            Insert_CommandSN2.ExecuteNonQuery();
            myConnection2SocialNetwork.Close();
            Insert_CommandSN2.Dispose();
        }

        ////// ثبت شبکه اجتماعی
        if (this.TXTFaceBook.Text != "")
        {
            DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
            // Same pattern, with suffix -FaceBook and type "2".
            SqlConnection myConnection3SocialNetwork = new SqlConnection(DBManager.DBConnection.Cnn);
            SqlCommand Insert_CommandSN3 = new SqlCommand();
            sql = " INSERT INTO ValtanorCompanyInfSocial ([ValtanorCompanyInfSocialID],[ValtanorCompanyInfID],[ValtanorCompanyInfSocialAddress],[ValtanorCompanyInfSocialType]) VALUES (@ValtanorCompanyInfSocialID,@ValtanorCompanyInfID,@ValtanorCompanyInfSocialAddress,@ValtanorCompanyInfSocialType) ";
            Insert_CommandSN3.CommandText = sql;
            myConnection3SocialNetwork.Open();
            Insert_CommandSN3.Connection = myConnection3SocialNetwork;
            Insert_CommandSN3.CommandType = CommandType.Text;
            Insert_CommandSN3.Parameters.Add("@ValtanorCompanyInfSocialID", SqlDbType.NVarChar).Value = CompanyInfID + "-FaceBook";
            Insert_CommandSN3.Parameters.Add("@ValtanorCompanyInfID", SqlDbType.NVarChar).Value = CompanyInfID;
            Insert_CommandSN3.Parameters.Add("@ValtanorCompanyInfSocialAddress", SqlDbType.NVarChar).Value = this.TXTFaceBook.Text;
            Insert_CommandSN3.Parameters.Add("@ValtanorCompanyInfSocialType", SqlDbType.NVarChar).Value = "2";
            Insert_CommandSN3.ExecuteNonQuery();
            myConnection3SocialNetwork.Close();
            Insert_CommandSN3.Dispose();
        }

        ////// ثبت شبکه اجتماعی
        if (this.TXTtwitter.Text != "")
        {
            DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
            // Same pattern, with suffix -twitter and type "3".
            SqlConnection myConnection4SocialNetwork = new SqlConnection(DBManager.DBConnection.Cnn);
            SqlCommand Insert_CommandSN4 = new SqlCommand();
            sql = " INSERT INTO ValtanorCompanyInfSocial ([ValtanorCompanyInfSocialID],[ValtanorCompanyInfID],[ValtanorCompanyInfSocialAddress],[ValtanorCompanyInfSocialType]) VALUES (@ValtanorCompanyInfSocialID,@ValtanorCompanyInfID,@ValtanorCompanyInfSocialAddress,@ValtanorCompanyInfSocialType) ";
            Insert_CommandSN4.CommandText = sql;
            myConnection4SocialNetwork.Open();
            Insert_CommandSN4.Connection = myConnection4SocialNetwork;
            Insert_CommandSN4.CommandType = CommandType.Text;
            Insert_CommandSN4.Parameters.Add("@ValtanorCompanyInfSocialID", SqlDbType.NVarChar).Value = CompanyInfID + "-twitter";
            Insert_CommandSN4.Parameters.Add("@ValtanorCompanyInfID", SqlDbType.NVarChar).Value = CompanyInfID;
            Insert_CommandSN4.Parameters.Add("@ValtanorCompanyInfSocialAddress", SqlDbType.NVarChar).Value = this.TXTtwitter.Text;
            Insert_CommandSN4.Parameters.Add("@ValtanorCompanyInfSocialType", SqlDbType.NVarChar).Value = "3";
            Insert_CommandSN4.ExecuteNonQuery();
            myConnection4SocialNetwork.Close();
            Insert_CommandSN4.Dispose();
        }

        ////// ثبت شبکه اجتماعی
        if (this.TXTLinkdin.Text != "")
        {
            DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
            // Same pattern, with suffix -Linkdin and type "4".
            SqlConnection myConnection5SocialNetwork = new SqlConnection(DBManager.DBConnection.Cnn);
            SqlCommand Insert_CommandSN5 = new SqlCommand();
            sql = " INSERT INTO ValtanorCompanyInfSocial ([ValtanorCompanyInfSocialID],[ValtanorCompanyInfID],[ValtanorCompanyInfSocialAddress],[ValtanorCompanyInfSocialType]) VALUES (@ValtanorCompanyInfSocialID,@ValtanorCompanyInfID,@ValtanorCompanyInfSocialAddress,@ValtanorCompanyInfSocialType) ";
            Insert_CommandSN5.CommandText = sql;
            myConnection5SocialNetwork.Open();
            Insert_CommandSN5.Connection = myConnection5SocialNetwork;
            Insert_CommandSN5.CommandType = CommandType.Text;
            Insert_CommandSN5.Parameters.Add("@ValtanorCompanyInfSocialID", SqlDbType.NVarChar).Value = CompanyInfID + "-Linkdin";
            Insert_CommandSN5.Parameters.Add("@ValtanorCompanyInfID", SqlDbType.NVarChar).Value = CompanyInfID;
            Insert_CommandSN5.Parameters.Add("@ValtanorCompanyInfSocialAddress", SqlDbType.NVarChar).Value = this.TXTLinkdin.Text;
            Insert_CommandSN5.Parameters.Add("@ValtanorCompanyInfSocialType", SqlDbType.NVarChar).Value = "4";
            Insert_CommandSN5.ExecuteNonQuery();
            myConnection5SocialNetwork.Close();
            Insert_CommandSN5.Dispose();
        }



        // The first statistics row reuses Insert_Command and myConnection1 from the company
        // insert. The connection is reopened and the new SQL replaces the command text, while the
        // command keeps its 25 company parameters alongside the four added here. None of the names
        // clash, since @ValtanorCompanyInfID and the three statistics names all differ from the
        // company ones.
        sql = " INSERT INTO ValtanorCompanyInfstatistics ([statisticsID],[ValtanorCompanyInfID],[statisticsType],[statisticsCount]) VALUES (@statisticsID,@ValtanorCompanyInfID,@statisticsType,@statisticsCount)";
        Insert_Command.CommandText = sql;
        myConnection1.Open();
        Insert_Command.Connection = myConnection1;
        Insert_Command.CommandType = CommandType.Text;
        // Row GUID-c2 gets statisticsType "0" and row GUID-c1 below gets type "1"; both start with
        // a count of 1.
        Insert_Command.Parameters.Add("@statisticsID", SqlDbType.NVarChar).Value = CompanyInfID + "-c2";
        Insert_Command.Parameters.Add("@ValtanorCompanyInfID", SqlDbType.NVarChar).Value = CompanyInfID;
        Insert_Command.Parameters.Add("@statisticsType", SqlDbType.NChar).Value = "0";
        Insert_Command.Parameters.Add("@statisticsCount", SqlDbType.Int).Value = 1;
        Insert_Command.ExecuteNonQuery();
        myConnection1.Close();
        Insert_Command.Dispose();

        // The second statistics row uses a fresh command and a fresh connection, with the same
        // SQL.
        SqlCommand Insert_Command2 = new SqlCommand();
        sql = " INSERT INTO ValtanorCompanyInfstatistics ([statisticsID],[ValtanorCompanyInfID],[statisticsType],[statisticsCount]) VALUES (@statisticsID,@ValtanorCompanyInfID,@statisticsType,@statisticsCount)";
        Insert_Command2.CommandText = sql;
        DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
        SqlConnection myConnection2 = new SqlConnection(DBManager.DBConnection.Cnn);
        myConnection2.Open();
        Insert_Command2.Connection = myConnection2;
        Insert_Command2.CommandType = CommandType.Text;
        Insert_Command2.Parameters.Add("@statisticsID", SqlDbType.NVarChar).Value = CompanyInfID + "-c1";
        Insert_Command2.Parameters.Add("@ValtanorCompanyInfID", SqlDbType.NVarChar).Value = CompanyInfID;
        Insert_Command2.Parameters.Add("@statisticsType", SqlDbType.NChar).Value = "1";
        Insert_Command2.Parameters.Add("@statisticsCount", SqlDbType.Int).Value = 1;
        Insert_Command2.ExecuteNonQuery();
        myConnection2.Close();
        Insert_Command2.Dispose();

        ////// ثبت کلید واژه شرکت ها
        int KeywordNumber;

        // KeywordNumber advances only for ticked items, so the link IDs are consecutive whatever
        // the positions of the ticked items. Ticking items 0, 2 and 5 yields GUID-1, GUID-2 and
        // GUID-3.
        KeywordNumber = 1;

        // The loop reads the items as AddChkValtanorKeyword last bound them for the selected
        // group. When nothing is ticked, no keyword rows are written.
        for (int i = 0; i < CHKValtanorKeyword.Items.Count; i++)
        {
            if (CHKValtanorKeyword.Items[i].Selected)
            {

                SqlCommand insert3_Command = new SqlCommand();
                DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
                // Each ticked keyword opens and closes its own connection.
                SqlConnection myConnection3 = new SqlConnection(DBManager.DBConnection.Cnn);
                myConnection3.Open();
                insert3_Command.Connection = myConnection3;
                insert3_Command.CommandType = CommandType.Text;
                sql = " INSERT INTO ValtanorKeywordCoInf ([ValtanorKeywordCoInfID],[ValtanorKeywordNameID],[ValtanorKeywordCoID]) VALUES (@ValtanorKeywordCoInfID,@ValtanorKeywordNameID,@ValtanorKeywordCoID)";
                insert3_Command.CommandText = sql;
                insert3_Command.Parameters.Add("@ValtanorKeywordCoInfID", SqlDbType.NVarChar).Value = CompanyInfID + "-" + KeywordNumber.ToString();
                // As the column names stand, ValtanorKeywordNameID receives the company GUID and
                // ValtanorKeywordCoID receives the ticked item's value, which is the
                // ValtanorKeywordID bound into the list.
                insert3_Command.Parameters.Add("@ValtanorKeywordNameID", SqlDbType.NVarChar).Value = CompanyInfID;
                insert3_Command.Parameters.Add("@ValtanorKeywordCoID", SqlDbType.NVarChar).Value = CHKValtanorKeyword.Items[i].Value.ToString();
                insert3_Command.ExecuteNonQuery();
                myConnection3.Close();
                insert3_Command.Dispose();
                KeywordNumber++;
            }

        }

        ////// مشخص کردن روزها

        if (CHKCompanyInfDayTime1.Checked ==true)
        {
            /////////////// ثبت 
            SqlCommand Insert_CommandSN1 = new SqlCommand();
            // Day rows are written only for the ticked day checkboxes, numbered 1 to 7.
            // CoInfDayTime holds the day number as text, and the row ID is the GUID plus -d and
            // that number. Start and end are the selected values of the two matching drop-downs,
            // saved as text with no check that the end comes after the start.
            sql = " INSERT INTO ValtanorCoInfDayTime ([CoInfDayTimeID],[CoInfDayTimeCoID],[CoInfDayTime],[CoInfDayTimeStart],[CoInfDayTimeEnd]) VALUES (@CoInfDayTimeID,@CoInfDayTimeCoID,@CoInfDayTime,@CoInfDayTimeStart,@CoInfDayTimeEnd)";
            Insert_CommandSN1.CommandText = sql;
            
            DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
            SqlConnection myConnection1SocialNetwork1 = new SqlConnection(DBManager.DBConnection.Cnn);
            myConnection1SocialNetwork1.Open();
            Insert_CommandSN1.Connection = myConnection1SocialNetwork1;
            Insert_CommandSN1.CommandType = CommandType.Text;
            Insert_CommandSN1.Parameters.Add("@CoInfDayTimeID", SqlDbType.NVarChar).Value = CompanyInfID + "-d1";
            Insert_CommandSN1.Parameters.Add("@CoInfDayTimeCoID", SqlDbType.NVarChar).Value = CompanyInfID;
            // Day 1 takes its times from DrpCompanyInfDayTime1From and DrpCompanyInfDayTime1To;
            // each later block uses the drop-downs carrying its own number.
            Insert_CommandSN1.Parameters.Add("@CoInfDayTime", SqlDbType.NVarChar).Value = "1";
            Insert_CommandSN1.Parameters.Add("@CoInfDayTimeStart", SqlDbType.NVarChar).Value = this.DrpCompanyInfDayTime1From.SelectedValue.ToString();
            Insert_CommandSN1.Parameters.Add("@CoInfDayTimeEnd", SqlDbType.NVarChar).Value = this.DrpCompanyInfDayTime1To.SelectedValue.ToString();
            Insert_CommandSN1.ExecuteNonQuery();
            myConnection1SocialNetwork1.Close();
            Insert_CommandSN1.Dispose();
        }

        // Day 2: row GUID-d2, day value "2".
        if (CHKCompanyInfDayTime2.Checked == true)
        {
            /////////////// ثبت 
            SqlCommand Insert_CommandSN2 = new SqlCommand();
            sql = " INSERT INTO ValtanorCoInfDayTime ([CoInfDayTimeID],[CoInfDayTimeCoID],[CoInfDayTime],[CoInfDayTimeStart],[CoInfDayTimeEnd]) VALUES (@CoInfDayTimeID,@CoInfDayTimeCoID,@CoInfDayTime,@CoInfDayTimeStart,@CoInfDayTimeEnd)";
            Insert_CommandSN2.CommandText = sql;
            DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
            SqlConnection myConnection1SocialNetwork2 = new SqlConnection(DBManager.DBConnection.Cnn);
            myConnection1SocialNetwork2.Open();
            Insert_CommandSN2.Connection = myConnection1SocialNetwork2;
            Insert_CommandSN2.CommandType = CommandType.Text;
            Insert_CommandSN2.Parameters.Add("@CoInfDayTimeID", SqlDbType.NVarChar).Value =  CompanyInfID + "-d2";
            Insert_CommandSN2.Parameters.Add("@CoInfDayTimeCoID", SqlDbType.NVarChar).Value = CompanyInfID;
            Insert_CommandSN2.Parameters.Add("@CoInfDayTime", SqlDbType.NVarChar).Value = "2";
            Insert_CommandSN2.Parameters.Add("@CoInfDayTimeStart", SqlDbType.NVarChar).Value = this.DrpCompanyInfDayTime2From.SelectedValue.ToString();
            Insert_CommandSN2.Parameters.Add("@CoInfDayTimeEnd", SqlDbType.NVarChar).Value = this.DrpCompanyInfDayTime2To.SelectedValue.ToString();
            Insert_CommandSN2.ExecuteNonQuery();
            myConnection1SocialNetwork2.Close();
            Insert_CommandSN2.Dispose();
        }

        // Day 3: row GUID-d3, day value "3".
        if (CHKCompanyInfDayTime3.Checked == true)
        {
            /////////////// ثبت 
            SqlCommand Insert_CommandSN3 = new SqlCommand();
            sql = " INSERT INTO ValtanorCoInfDayTime ([CoInfDayTimeID],[CoInfDayTimeCoID],[CoInfDayTime],[CoInfDayTimeStart],[CoInfDayTimeEnd]) VALUES (@CoInfDayTimeID,@CoInfDayTimeCoID,@CoInfDayTime,@CoInfDayTimeStart,@CoInfDayTimeEnd)";
            Insert_CommandSN3.CommandText = sql;
            DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
            SqlConnection myConnection1SocialNetwork3 = new SqlConnection(DBManager.DBConnection.Cnn);
            myConnection1SocialNetwork3.Open();
            Insert_CommandSN3.Connection = myConnection1SocialNetwork3;
            Insert_CommandSN3.CommandType = CommandType.Text;
            Insert_CommandSN3.Parameters.Add("@CoInfDayTimeID", SqlDbType.NVarChar).Value = CompanyInfID + "-d3";
            Insert_CommandSN3.Parameters.Add("@CoInfDayTimeCoID", SqlDbType.NVarChar).Value = CompanyInfID;
            Insert_CommandSN3.Parameters.Add("@CoInfDayTime", SqlDbType.NVarChar).Value = "3";
            Insert_CommandSN3.Parameters.Add("@CoInfDayTimeStart", SqlDbType.NVarChar).Value = this.DrpCompanyInfDayTime3From.SelectedValue.ToString();
            Insert_CommandSN3.Parameters.Add("@CoInfDayTimeEnd", SqlDbType.NVarChar).Value = this.DrpCompanyInfDayTime3To.SelectedValue.ToString();
            Insert_CommandSN3.ExecuteNonQuery();
            myConnection1SocialNetwork3.Close();
            Insert_CommandSN3.Dispose();
        }

        // Day 4: row GUID-d4, day value "4".
        if (CHKCompanyInfDayTime4.Checked == true)
        {
            /////////////// ثبت 
            SqlCommand Insert_CommandSN4 = new SqlCommand();
            sql = " INSERT INTO ValtanorCoInfDayTime ([CoInfDayTimeID],[CoInfDayTimeCoID],[CoInfDayTime],[CoInfDayTimeStart],[CoInfDayTimeEnd]) VALUES (@CoInfDayTimeID,@CoInfDayTimeCoID,@CoInfDayTime,@CoInfDayTimeStart,@CoInfDayTimeEnd)";
            Insert_CommandSN4.CommandText = sql;
            DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
            SqlConnection myConnection1SocialNetwork4 = new SqlConnection(DBManager.DBConnection.Cnn);
            myConnection1SocialNetwork4.Open();
            Insert_CommandSN4.Connection = myConnection1SocialNetwork4;
            Insert_CommandSN4.CommandType = CommandType.Text;
            Insert_CommandSN4.Parameters.Add("@CoInfDayTimeID", SqlDbType.NVarChar).Value = CompanyInfID + "-d4";
            Insert_CommandSN4.Parameters.Add("@CoInfDayTimeCoID", SqlDbType.NVarChar).Value = CompanyInfID;
            Insert_CommandSN4.Parameters.Add("@CoInfDayTime", SqlDbType.NVarChar).Value = "4";
            Insert_CommandSN4.Parameters.Add("@CoInfDayTimeStart", SqlDbType.NVarChar).Value = this.DrpCompanyInfDayTime4From.SelectedValue.ToString();
            Insert_CommandSN4.Parameters.Add("@CoInfDayTimeEnd", SqlDbType.NVarChar).Value = this.DrpCompanyInfDayTime4To.SelectedValue.ToString();
            Insert_CommandSN4.ExecuteNonQuery();
            myConnection1SocialNetwork4.Close();
            Insert_CommandSN4.Dispose();
        }

        // Day 5: row GUID-d5, day value "5".
        if (CHKCompanyInfDayTime5.Checked == true)
        {
            /////////////// ثبت 
            SqlCommand Insert_CommandSN5 = new SqlCommand();
            sql = " INSERT INTO ValtanorCoInfDayTime ([CoInfDayTimeID],[CoInfDayTimeCoID],[CoInfDayTime],[CoInfDayTimeStart],[CoInfDayTimeEnd]) VALUES (@CoInfDayTimeID,@CoInfDayTimeCoID,@CoInfDayTime,@CoInfDayTimeStart,@CoInfDayTimeEnd)";
            Insert_CommandSN5.CommandText = sql;
            
            DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
            SqlConnection myConnection1SocialNetwork5 = new SqlConnection(DBManager.DBConnection.Cnn);
            myConnection1SocialNetwork5.Open();
            Insert_CommandSN5.Connection = myConnection1SocialNetwork5;
            Insert_CommandSN5.CommandType = CommandType.Text;
            Insert_CommandSN5.Parameters.Add("@CoInfDayTimeID", SqlDbType.NVarChar).Value = CompanyInfID + "-d5";
            Insert_CommandSN5.Parameters.Add("@CoInfDayTimeCoID", SqlDbType.NVarChar).Value = CompanyInfID;
            Insert_CommandSN5.Parameters.Add("@CoInfDayTime", SqlDbType.NVarChar).Value = "5";
            Insert_CommandSN5.Parameters.Add("@CoInfDayTimeStart", SqlDbType.NVarChar).Value = this.DrpCompanyInfDayTime5From.SelectedValue.ToString();
            Insert_CommandSN5.Parameters.Add("@CoInfDayTimeEnd", SqlDbType.NVarChar).Value = this.DrpCompanyInfDayTime5To.SelectedValue.ToString();
            Insert_CommandSN5.ExecuteNonQuery();
            myConnection1SocialNetwork5.Close();
            Insert_CommandSN5.Dispose();
        }

        // Day 6: row GUID-d6, day value "6".
        if (CHKCompanyInfDayTime6.Checked == true)
        {
            /////////////// ثبت 
            SqlCommand Insert_CommandSN6 = new SqlCommand();
            sql = " INSERT INTO ValtanorCoInfDayTime ([CoInfDayTimeID],[CoInfDayTimeCoID],[CoInfDayTime],[CoInfDayTimeStart],[CoInfDayTimeEnd]) VALUES (@CoInfDayTimeID,@CoInfDayTimeCoID,@CoInfDayTime,@CoInfDayTimeStart,@CoInfDayTimeEnd)";
            Insert_CommandSN6.CommandText = sql;
            DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
            SqlConnection myConnection1SocialNetwork6 = new SqlConnection(DBManager.DBConnection.Cnn);
            myConnection1SocialNetwork6.Open();
            Insert_CommandSN6.Connection = myConnection1SocialNetwork6;
            Insert_CommandSN6.CommandType = CommandType.Text;
            Insert_CommandSN6.Parameters.Add("@CoInfDayTimeID", SqlDbType.NVarChar).Value = CompanyInfID + "-d6";
            Insert_CommandSN6.Parameters.Add("@CoInfDayTimeCoID", SqlDbType.NVarChar).Value =  CompanyInfID;
            Insert_CommandSN6.Parameters.Add("@CoInfDayTime", SqlDbType.NVarChar).Value = "6";
            Insert_CommandSN6.Parameters.Add("@CoInfDayTimeStart", SqlDbType.NVarChar).Value = this.DrpCompanyInfDayTime6From.SelectedValue.ToString();
            Insert_CommandSN6.Parameters.Add("@CoInfDayTimeEnd", SqlDbType.NVarChar).Value = this.DrpCompanyInfDayTime6To.SelectedValue.ToString();
            Insert_CommandSN6.ExecuteNonQuery();
            myConnection1SocialNetwork6.Close();
            Insert_CommandSN6.Dispose();
        }

        // Day 7: row GUID-d7, day value "7"; this is the last insert before the success message.
        if (CHKCompanyInfDayTime7.Checked == true)
        {
            /////////////// ثبت 
            SqlCommand Insert_CommandSN7 = new SqlCommand();
            sql = " INSERT INTO ValtanorCoInfDayTime ([CoInfDayTimeID],[CoInfDayTimeCoID],[CoInfDayTime],[CoInfDayTimeStart],[CoInfDayTimeEnd]) VALUES (@CoInfDayTimeID,@CoInfDayTimeCoID,@CoInfDayTime,@CoInfDayTimeStart,@CoInfDayTimeEnd)";
            Insert_CommandSN7.CommandText = sql;
            DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
            SqlConnection myConnection1SocialNetwork7 = new SqlConnection(DBManager.DBConnection.Cnn);
            myConnection1SocialNetwork7.Open();
            Insert_CommandSN7.Connection = myConnection1SocialNetwork7;
            Insert_CommandSN7.CommandType = CommandType.Text;
            Insert_CommandSN7.Parameters.Add("@CoInfDayTimeID", SqlDbType.NVarChar).Value = CompanyInfID + "-d7";
            Insert_CommandSN7.Parameters.Add("@CoInfDayTimeCoID", SqlDbType.NVarChar).Value = CompanyInfID;
            Insert_CommandSN7.Parameters.Add("@CoInfDayTime", SqlDbType.NVarChar).Value = "7";
            Insert_CommandSN7.Parameters.Add("@CoInfDayTimeStart", SqlDbType.NVarChar).Value = this.DrpCompanyInfDayTime7From.SelectedValue.ToString();
            Insert_CommandSN7.Parameters.Add("@CoInfDayTimeEnd", SqlDbType.NVarChar).Value = this.DrpCompanyInfDayTime7To.SelectedValue.ToString();
            Insert_CommandSN7.ExecuteNonQuery();
            myConnection1SocialNetwork7.Close();
            Insert_CommandSN7.Dispose();
        }


        // Reached only when every step above finished without an exception. A rejected upload sets
        // Label3 but does not prevent this message, so both labels can show text after one submit.
        this.Label2.Text = "اطلاعات ثبت شد";
    }

    /// <summary>
    /// A mainland change first rebinds the countries for the new mainland, then rebinds the cities
    /// for whichever country is selected after that. This keeps the city list from showing cities
    /// of a country under the previous mainland.
    /// </summary>
    protected void Dropmainland_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindCountry();
        BindCity();
    }

    /// <summary>
    /// A country change only needs the city list rebuilt; the mainland and country lists stay as
    /// they are.
    /// </summary>
    protected void Dropcountry_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindCity();
    }




    /// <summary>
    /// Fills DrpCompanyInfGroupID with all groups ordered by ValtanorgroupIndex. It is called once
    /// on the first load, before AddChkValtanorKeyword, which depends on this list's selection.
    /// </summary>
    void MainSelectGroup()
    {
        DataTable Select_DT = new DataTable();
        BussinessRules.injection Function = new BussinessRules.injection();
        string SelectQuery = "select ValtanorgroupName,ValtanorgroupID as ValtanorgroupID from Valtanorgroup  order by ValtanorgroupIndex asc";
        DBManager.DBConnection.Cnn = Server.MapPath(Request.ApplicationPath);
        SqlDataAdapter Select_Command = new SqlDataAdapter(SelectQuery, new SqlConnection(DBManager.DBConnection.Cnn));

        DataSet Select_DS = new DataSet();
        // Fill opens and closes the connection itself, as in the other bind methods.
        Select_Command.Fill(Select_DT);
        DrpCompanyInfGroupID.DataSource = Select_DT;
        DrpCompanyInfGroupID.DataBind();

        Select_Command.Dispose();
        Select_DT.Dispose();

    }





    /// <summary>
    /// Rebinds the keyword checkbox list to the newly selected group. Button1_Click then saves
    /// keyword links from that rebuilt list.
    /// </summary>
    protected void DrpCompanyInfGroupID_SelectedIndexChanged(object sender, EventArgs e)
    {
        AddChkValtanorKeyword();
    }
}
