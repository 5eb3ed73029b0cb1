/*
 * On DAL.cmppass's match string, stores the typed user name in Session["user"] and redirects to
 * userprofile.aspx; otherwise shows the error label.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Login : System.Web.UI.Page
{
    DAL d = new DAL();
    protected void btnlogin_Click(object sender, EventArgs e)
    {
        if (d.cmppass(txtuser.Text, txtpass.Text) == "PASSWORD MATCHED")
        {
            Session["user"] = txtuser.Text;
            Response.Redirect("userprofile.aspx");
        }
        else
        {
            lblerr.Text = "INVALID USER NAME OR PASSWORD";
        }
    }
}
