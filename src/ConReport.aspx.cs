/*
 * Binds DAL.conreport's result for the value in Session["ono"] to dvreport, which UserProfile's
 * connection report button sets, and sends requests without that value to Login.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class ConReport : System.Web.UI.Page 
{
    DAL dl = new DAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["ono"] != null)
        {
            dvreport.DataSource = dl.conreport(Session["ono"].ToString());
            dvreport.DataBind();
        }
        else
        {
            Response.Redirect("Login.aspx");
        }
    }
}
