/*
 * Looks up the entered email through DAL.forgetpass and, unless it returns the text "No Match
 * Found.!!", mails the returned string to that address as the password over SMTP. Success shows in
 * lblerror, and any exception while building or sending the mail shows a connection error in
 * lblerror1 instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;
using System.Net;



public partial class Forget_password : System.Web.UI.Page
{
    DAL d = new DAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string email = TextBox1.Text;
        // forgetpass reports a miss with this exact string; the same call is made again to display
        // it, and once more below for the mail body.
        if (d.forgetpass(email) == "No Match Found.!!")
        {
            lblerror.Text = d.forgetpass(email);
            lblerror.ForeColor = System.Drawing.Color.Red;
        }
        else
        {
            lblerror.Text = "";
            lblerror1.Text = "";
            try
            {
                MailAddress fromaddress = new MailAddress("noreply@mail.example", "Water-Management Admin");
                MailAddress toemail = new MailAddress(email);
                string body = d.forgetpass(email);
                string password = "your password is : " + body;
                // Host comes from the SmtpHost app setting; port 587 with EnableSsl makes
                // SmtpClient upgrade via STARTTLS, and the sender address is the login name.
                SmtpClient sc = new SmtpClient();
                sc.Host = System.Configuration.ConfigurationManager.AppSettings["SmtpHost"];
                sc.Port = 587;
                sc.EnableSsl = true;
                sc.DeliveryMethod = SmtpDeliveryMethod.Network;
                sc.UseDefaultCredentials = false;
                sc.Credentials = new NetworkCredential(fromaddress.Address, "YOUR_SMTP_PASSWORD");
                using (MailMessage mm = new MailMessage(fromaddress, toemail))
                {
                    mm.Subject = "Your Password";
                    mm.Body = password;
                    sc.Send(mm);
                    lblerror.Text = "Your Password has been Sent to Your Email.!!";
                    lblerror.ForeColor = System.Drawing.Color.Lime;
                }
                TextBox1.Text = "";
            }
            catch (Exception ex)
            {
                // Reached on an invalid recipient address, which makes MailAddress throw
                // FormatException, or on a send failure; lblerror was cleared above and the
                // textbox keeps its input.
                lblerror1.Text = "CONNECTION ERROR !! PLEASE TRY LATER !!";
            }
        }
    }
}
