/*
 * Drives forget_password.aspx and checks both the labels and the mail drop folder. A known address
 * adds a mail carrying that user's password, and an unknown or empty one adds none. An address
 * that cannot be sent shows the connection error.
 */
using Xunit;

public class ForgetPasswordTests
{
    static string[] Mails() => Directory.GetFiles("../../../../run/mail/new").Select(File.ReadAllText).ToArray();

    static Browser Ask(string email)
    {
        var b = new Browser();
        b.Open("forget_password.aspx");
        b.Click("Button1", "TextBox1", email);
        return b;
    }

    [Fact]
    public void MailsThePassword()
    {
        var b = Ask("sam@example.com");
        Assert.Equal("Your Password has been Sent to Your Email.!!", b.Text("lblerror"));
        Assert.Contains(Mails(), m => m.Contains("To: sam@example.com") && m.Contains("your password is : pw7"));
    }

    [Theory]
    [InlineData("nobody@example.com")]
    [InlineData("")]
    public void UnknownOrEmptyIsNoMatch(string email)
    {
        // Counting mail files before and after proves nothing was written.
        int sent = Mails().Length;
        var b = Ask(email);
        Assert.Contains("style=\"color:Red;\">No Match Found.!!<", b.Html);
        Assert.Equal(sent, Mails().Length);
    }

    [Fact]
    public void UnsendableMailIsAConnectionError()
    {
        Assert.Equal("CONNECTION ERROR !! PLEASE TRY LATER !!", Ask("not-an-address").Text("lblerror1"));
    }
}
