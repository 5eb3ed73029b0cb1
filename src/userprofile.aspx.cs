/*
 * Runs a signed-in user's profile screen by switching the MultiView mvuser between views 0 to 4
 * and filling each from DAL queries keyed by the name in Session["user"], reading row 0 of the
 * returned table. lnk2_Click stores the record's reg_id in ViewState["id"], which the image-save
 * and update handlers read later, so the edit view must be opened first on this page. Image
 * uploads go through SaveProfileImage, which checks and stores the file before its path is shown
 * or saved. The report buttons pass a label's text through Session["ono"] to ConReport.aspx or
 * CompReport.aspx.
 */
using System;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class UserProfile : System.Web.UI.Page
{
    DAL d = new DAL();
    /// <summary>
    /// Page fields live for one request, and each handler overwrites this table with a fresh query,
    /// so nothing in it carries between postbacks.
    /// </summary>
    DataTable dt = new DataTable();
    /// <summary>
    /// Carries the edited values that btnupdt_Click passes to updtuserprofile.
    /// </summary>
    REG_BAL rb = new REG_BAL();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["user"] == null)
        {
            // Response.Redirect ends the response here, so nothing below runs for a request
            // without a signed-in user.
            Response.Redirect("Login.aspx");
        }
        else
        {
          // There is no IsPostBack check: while view 0 is active, every request, postbacks
          // included, refills the labels from the database before any click handler runs.
          if(mvuser.ActiveViewIndex == 0)
          {
            string uname = Session["user"].ToString();
            // Assumes userprofile returns at least one row; every column below is read by name
            // from row 0.
            dt = d.userprofile(uname);

            lblfnm.Text = dt.Rows[0]["reg_fname"].ToString();
            lbllnm.Text = dt.Rows[0]["reg_lname"].ToString();
            lblunm.Text = dt.Rows[0]["reg_uname"].ToString();
            lblage.Text = dt.Rows[0]["reg_age"].ToString();
            lbldoj.Text = dt.Rows[0]["reg_date"].ToString();
            lblemail.Text = dt.Rows[0]["reg_email"].ToString();
            lblmob.Text = dt.Rows[0]["reg_cno"].ToString();
            txtloc.Text = dt.Rows[0]["reg_add"].ToString();
            lblpin.Text = dt.Rows[0]["reg_pin"].ToString();
            // The city is stored as a number and turned into the displayed name through getuserct.
            int ctid = Convert.ToInt32(dt.Rows[0]["reg_cityid"].ToString());
            lblcity.Text = d.getuserct(ctid);
            imgdefpro.ImageUrl = dt.Rows[0]["reg_img"].ToString();
          }
        }

        // These are hidden on every request, so the password panel and error label show only on a
        // response whose click handler, running after Page_Load, makes them visible again.
        Panel1.Visible = false;
        lblerr.Visible = false;
    }
    /// <summary>
    /// Refills the profile labels because Page_Load fills them only when view 0 was already active.
    /// </summary>
    protected void lnk1_Click(object sender, EventArgs e)
    {
        System.Threading.Thread.Sleep(2000);
        mvuser.ActiveViewIndex = 0;
        string uname = Session["user"].ToString();
        dt = d.userprofile(uname);
        lblfnm.Text = dt.Rows[0]["reg_fname"].ToString();
        lbllnm.Text = dt.Rows[0]["reg_lname"].ToString();
        lblunm.Text = dt.Rows[0]["reg_uname"].ToString();
        lblage.Text = dt.Rows[0]["reg_age"].ToString();
        lblemail.Text = dt.Rows[0]["reg_email"].ToString();
        lblmob.Text = dt.Rows[0]["reg_cno"].ToString();
        txtloc.Text = dt.Rows[0]["reg_add"].ToString();
        lblpin.Text = dt.Rows[0]["reg_pin"].ToString();
        int ctid = Convert.ToInt32(dt.Rows[0]["reg_cityid"].ToString());
        lblcity.Text = d.getuserct(ctid);
        imgdefpro.ImageUrl = dt.Rows[0]["reg_img"].ToString();
    }
    protected void lnk2_Click(object sender, EventArgs e)
    {
        System.Threading.Thread.Sleep(2000);
        mvuser.ActiveViewIndex = 1;
        string uname = Session["user"].ToString();
        dt = d.userprofile(uname);
        // reg_id is kept in ViewState so later postbacks from the edit view, image save and
        // update, know which record to write.
        int rid = Convert.ToInt32(dt.Rows[0]["reg_id"].ToString());
        ViewState["id"] = rid;

        //text detail fill
        txtfnm.Text = dt.Rows[0]["reg_fname"].ToString();
        txtlnm.Text = dt.Rows[0]["reg_lname"].ToString();
        txtunm.Text = dt.Rows[0]["reg_uname"].ToString();
        txtage.Text = dt.Rows[0]["reg_age"].ToString();
        txtemail.Text = dt.Rows[0]["reg_email"].ToString();
        txtmob.Text = dt.Rows[0]["reg_cno"].ToString();
        txtloc2.Text = dt.Rows[0]["reg_add"].ToString();
        txtpin.Text = dt.Rows[0]["reg_pin"].ToString();
        int ctid = Convert.ToInt32(dt.Rows[0]["reg_cityid"].ToString());

        // The city list is bound before SelectedValue is set; the user's reg_cityid must be among
        // the cityid values or the assignment throws.
        ddluserct.DataSource = d.ddlcity();
        ddluserct.DataTextField = "cityname";
        ddluserct.DataValueField = "cityid";
        ddluserct.DataBind();
        ddluserct.SelectedValue = ctid.ToString();

        imgpropic.ImageUrl = dt.Rows[0]["reg_img"].ToString();
    }
    /// <summary>
    /// Accepts the upload only if it decodes as an image and its extension is listed by the decoder
    /// for that format, then saves it under ~/images/ with a new 32-hex-digit Guid name plus the
    /// original extension and returns that app-relative path; otherwise it returns null and writes
    /// nothing. For example, a PNG named a.png matches the PNG decoder's *.PNG pattern, while the
    /// same bytes named a.jpg, or a file with no extension, give null.
    /// </summary>
    private string SaveProfileImage()
    {
        Stream input = fupropic.PostedFile.InputStream;
        string ext = Path.GetExtension(fupropic.FileName);
        bool matches = false;
        try
        {
            // Image.FromStream throws ArgumentException for data it cannot decode; the empty catch
            // leaves matches false in that case.
            using (System.Drawing.Image img = System.Drawing.Image.FromStream(input))
            {
                // RawFormat.Guid identifies the decoded format, so only the decoder with that
                // FormatID supplies the allowed extensions.
                foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
                {
                    if (codec.FormatID == img.RawFormat.Guid && codec.FilenameExtension != null)
                    {
                        foreach (string pattern in codec.FilenameExtension.Split(';'))
                        {
                            // ext includes the dot, so "*" + ext has the same shape as the
                            // patterns, e.g. "*.png", and case is ignored.
                            if (string.Equals(pattern.Trim(), "*" + ext, StringComparison.OrdinalIgnoreCase))
                            {
                                matches = true;
                            }
                        }
                    }
                }
            }
        }
        catch (ArgumentException)
        {
        }
        // Rewinds the stream that decoding read before the file is saved.
        input.Position = 0;
        if (!matches)
        {
            return null;
        }
        // A fresh name per call keeps uploads with the same file name from colliding.
        string path = "~/images/" + Guid.NewGuid().ToString("N") + ext;
        fupropic.SaveAs(Server.MapPath(path));
        return path;
    }
    /// <summary>
    /// Previews an upload: the file is stored and shown in imgpropic, but the database record only
    /// changes in btnimgsave_Click or btnupdt_Click.
    /// </summary>
    protected void btnimgtry_Click(object sender, EventArgs e)
    {
        if (fupropic.HasFile)
        {
            // store the selected image under a new name
            string path = SaveProfileImage();
            if (path == null)
            {
                lblerr.Visible = true;
                lblerr.Text = "please upload a valid image";
                return;
            }
            imgpropic.ImageUrl = path;

        }
        else
        {
            lblerr.Visible = true;
            lblerr.Text = "please upload the image first";
        }
    }
    protected void btnimgsave_Click(object sender, EventArgs e)
    {
        if (fupropic.HasFile)
        {
            // Throws if ViewState["id"] was never set, that is if lnk2_Click has not run on this
            // page.
            int id = Convert.ToInt32(ViewState["id"].ToString());
            // store the selected image under a new name
            string path = SaveProfileImage();
            if (path == null)
            {
                lblerr.Visible = true;
                lblerr.Text = "please upload a valid image";
                return;
            }
            imgpropic.ImageUrl = path;

            d.savepropic(id, path);
            lblerr.Visible = true;
            lblerr.Text = "image successfully saved";
        }
        else
        {
            // With no new file, the current imgpropic URL is saved; the Image control keeps
            // ImageUrl in view state, so a path previewed by btnimgtry_Click on an earlier
            // postback is what gets stored.
            int id = Convert.ToInt32(ViewState["id"].ToString());
            string path = imgpropic.ImageUrl;
            d.savepropic(id, path);
            lblerr.Visible = true;
            lblerr.Text = "image successfully saved";
        }
    }
    /// <summary>
    /// Drops a preview by reloading the stored reg_img path into imgpropic.
    /// </summary>
    protected void btnimgcncl_Click(object sender, EventArgs e)
    {
        string uname = Session["user"].ToString();
        dt = d.userprofile(uname);
        imgpropic.ImageUrl = dt.Rows[0]["reg_img"].ToString();
    }
    protected void btnupdt_Click(object sender, EventArgs e)
    {
        rb.reg_id = Convert.ToInt32(ViewState["id"].ToString());
        rb.reg_fname = txtfnm.Text;
        rb.reg_lname = txtlnm.Text;
        // Convert throws FormatException if age, pin or mobile are not whole numbers, before
        // anything is written.
        rb.reg_age = Convert.ToInt32(txtage.Text);
        rb.reg_uname = txtunm.Text;
        rb.reg_email = txtemail.Text;
        rb.reg_add = txtloc2.Text;
        rb.reg_pin = Convert.ToInt64(txtpin.Text);
        rb.reg_cityid = Convert.ToInt32(ddluserct.SelectedValue);
        rb.reg_cno = Convert.ToInt64(txtmob.Text);
        // Takes whatever imgpropic shows, so a previewed but unsaved image is stored by this
        // update too.
        rb.reg_img = imgpropic.ImageUrl;

        d.updtuserprofile(rb);
    }
    /// <summary>
    /// Resets the edit form to the stored values; ViewState["id"] keeps what lnk2_Click set.
    /// </summary>
    protected void btncncl_Click(object sender, EventArgs e)
    {
        mvuser.ActiveViewIndex = 1;
        string uname = Session["user"].ToString();
        dt = d.userprofile(uname);

        //text detail fill
        txtfnm.Text = dt.Rows[0]["reg_fname"].ToString();
        txtlnm.Text = dt.Rows[0]["reg_lname"].ToString();
        txtunm.Text = dt.Rows[0]["reg_uname"].ToString();
        txtage.Text = dt.Rows[0]["reg_age"].ToString();
        txtemail.Text = dt.Rows[0]["reg_email"].ToString();
        txtmob.Text = dt.Rows[0]["reg_cno"].ToString();
        txtloc2.Text = dt.Rows[0]["reg_add"].ToString();
        txtpin.Text = dt.Rows[0]["reg_pin"].ToString();
        int ctid = Convert.ToInt32(dt.Rows[0]["reg_cityid"].ToString());

        ddluserct.DataSource = d.ddlcity();
        ddluserct.DataTextField = "cityname";
        ddluserct.DataValueField = "cityid";
        ddluserct.DataBind();
        ddluserct.SelectedValue = ctid.ToString();

        imgpropic.ImageUrl = dt.Rows[0]["reg_img"].ToString();
    }
    protected void lnk4_Click(object sender, EventArgs e)
    {
        System.Threading.Thread.Sleep(2000);
        mvuser.ActiveViewIndex = 3;

        string uname = Session["user"].ToString();
        dt = d.getusercon(uname);
        // With no requests the report button is hidden, so it cannot be pressed from an empty
        // list.
        if (dt.Rows.Count == 0)
        {
            btnpdfcon.Visible = false;
            lblnodata.Text = "YOU HAVE NOT REQUESTED FOR ANY CONNECTION SERVICE YET !!";
        }
        else
        {
            FormView1.DataSource = dt;
            FormView1.DataBind();
        }
    }
    /// <summary>
    /// FormView1 is bound to a DataTable rather than a data source control, so paging has to set
    /// the index, query again and rebind itself.
    /// </summary>
    protected void FormView1_PageIndexChanging(object sender, FormViewPageEventArgs e)
    {
        FormView1.PageIndex = e.NewPageIndex;

        //Data Source
        string uname = Session["user"].ToString();
        FormView1.DataSource = d.getusercon(uname);

        FormView1.DataBind();
    }

    protected void lnk5_Click(object sender, EventArgs e)
    {
        System.Threading.Thread.Sleep(2000);
        mvuser.ActiveViewIndex = 4;

        string uname = Session["user"].ToString();
        dt = d.getusercmp(uname);
        if (dt.Rows.Count == 0)
        {
            btnpdfcmp.Visible = false;
            lblnodata1.Text = "YOU HAVE NOT REQUESTED FOR ANY COMPLAINT SERVICE YET !!";
        }
        else
        {
            FormView2.DataSource = dt;

            FormView2.DataBind();
        }
    }
    /// <summary>
    /// Same rebinding as FormView1 paging, for the complaint list.
    /// </summary>
    protected void FormView2_PageIndexChanging(object sender, FormViewPageEventArgs e)
    {
        FormView2.PageIndex = e.NewPageIndex;

        //Data Source
        string uname = Session["user"].ToString();
        FormView2.DataSource = d.getusercmp(uname);

        FormView2.DataBind(); 
    }
    protected void lnk3_Click(object sender, EventArgs e)
    {
        mvuser.ActiveViewIndex = 2;
    }
    protected void btnverify_Click(object sender, EventArgs e)
    {
        string user = Session["user"].ToString();
        string old = txtoldpass.Text;

        // cmppass answers with a status string; only the exact text PASSWORD MATCHED opens Panel1,
        // and only for this response since Page_Load hides it again.
        if (d.cmppass(user, old) == "PASSWORD MATCHED")
        {
            Panel1.Visible = true;
            lbloldpass.Text = "";
        }
        else
        {
            lbloldpass.Text = "RE-ENTER YOUR PASSWORD";
        }
    }
    protected void btnsvpass_Click(object sender, EventArgs e)
    {
        string user = Session["user"].ToString();
        string newpass = txtnewpass.Text;

        // The text svpass returns is shown as the outcome message.
        lbloldpass.Text = d.svpass(user, newpass);

       
    }
    protected void btnpdfcon_Click(object sender, EventArgs e)
    {
        //ono to session
        Label l1 = (Label)FormView1.FindControl("lblono");

        Session["ono"] = l1.Text;
        // ConReport.aspx reads Session["ono"] and redirects to Login.aspx when it is missing.
        Response.Redirect("ConReport.aspx");
    }
    protected void btnpdfcmp_Click(object sender, EventArgs e)
    {
        Label l1 = (Label)FormView2.FindControl("lblono");

        // CompReport.aspx reads this value the same way.
        Session["ono"] = l1.Text;
        Response.Redirect("CompReport.aspx");
    }
    protected void lnk6_Click(object sender, EventArgs e)
    {
        // Abandoning the session clears Session["user"], so this page redirects to Login.aspx on
        // later requests.
        Session.Abandon();
        Response.Redirect("Login.aspx");
    }
}
