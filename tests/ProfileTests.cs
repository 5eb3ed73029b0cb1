/*
 * Exercises userprofile.aspx and the reports as seeded users, each test with a fresh Browser and
 * so its own session. The tests that change data expect the seeded values first (meena's name,
 * vijay's password), so they hold only against data not yet changed by an earlier run.
 */
using Xunit;

public class ProfileTests
{
    [Fact]
    public void WithoutLoginSendsToLogin()
    {
        var b = new Browser();
        b.Open("userprofile.aspx");
        Assert.Equal("/Login.aspx", b.Url);
    }

    [Fact]
    public void ShowsTheCustomersData()
    {
        var b = Browser.Login("ravi", "pw2");
        Assert.Equal("Ravi", b.Text("lblfnm"));
        Assert.Equal("2026-02-10", b.Text("lbldoj"));
        Assert.Equal("4 Hill Street", b.Field("txtloc"));
        Assert.Equal("Vadodara", b.Text("lblcity"));
        Assert.Equal("images/default.png", b.Src("imgdefpro"));
    }

    [Fact]
    public void EditUpdatesAndCancelRefills()
    {
        var b = Browser.Login("meena", "pw3");
        b.Click("lnk2");
        Assert.Equal("Meena", b.Field("txtfnm"));
        Assert.Equal("2", b.Field("ddluserct"));
        // City id 3 is shown as Vadodara once lnk1 returns to the view.
        b.Click("btnupdt", "txtfnm", "Mina", "ddluserct", "3");
        b.Click("lnk1");
        Assert.Equal("Mina", b.Text("lblfnm"));
        Assert.Equal("Vadodara", b.Text("lblcity"));
        b.Click("lnk2");
        // Cancel must refill the form from stored data, so the typed Typo and 4 give way to Mina
        // and 3.
        b.Click("btncncl", "txtfnm", "Typo", "ddluserct", "4");
        Assert.Equal("Mina", b.Field("txtfnm"));
        Assert.Equal("3", b.Field("ddluserct"));
    }

    [Fact]
    public void PictureIsTriedCheckedAndSaved()
    {
        var b = Browser.Login("kiran", "pw4");
        b.Click("lnk2");
        b.Click("btnimgtry");
        Assert.Equal("please upload the image first", b.Text("lblerr"));
        // A .png name alone is not enough; content that is not an image is rejected.
        b.Upload("btnimgtry", "fake.png", "not a picture"u8.ToArray());
        Assert.Equal("please upload a valid image", b.Text("lblerr"));
        var png = File.ReadAllBytes("../../../../src/images/default.png");
        b.Upload("btnimgtry", "pic.png", png);
        string tried = b.Src("imgpropic");
        // A tried picture gets a 32-hex-digit name under images, and saving gives it a different
        // name that the view then shows.
        Assert.Matches("^images/[0-9a-f]{32}\\.png$", tried);
        b.Upload("btnimgsave", "pic.png", png);
        Assert.Equal("image successfully saved", b.Text("lblerr"));
        string saved = b.Src("imgpropic");
        Assert.NotEqual(tried, saved);
        b.Click("lnk1");
        Assert.Equal(saved, b.Src("imgdefpro"));
        b.Open(saved);
        // IHDR is the first chunk of a PNG, so finding it proves the saved file is served.
        Assert.Contains("IHDR", b.Html);
    }

    [Fact]
    public void PasswordIsVerifiedAndChanged()
    {
        var b = Browser.Login("vijay", "pw5");
        b.Click("lnk3");
        b.Click("btnverify", "txtoldpass", "bad");
        Assert.Equal("RE-ENTER YOUR PASSWORD", b.Text("lbloldpass"));
        // Until the old password verifies, the new-password box is not rendered at all.
        Assert.DoesNotContain("txtnewpass", b.Html);
        b.Click("btnverify", "txtoldpass", "pw5");
        Assert.Contains("txtnewpass", b.Html);
        b.Click("btnsvpass", "txtnewpass", "new5");
        Assert.Equal("PASSWORD CHANGED", b.Text("lbloldpass"));
        Assert.Equal("/userprofile.aspx", Browser.Login("vijay", "new5").Url);
    }

    /// <summary>
    /// Each row names the list link, its FormView, the ono prefix, the second request's text, the
    /// report button and the report page.
    /// </summary>
    [Theory]
    [InlineData("lnk4", "FormView1", "10", "Meter shift", "btnpdfcon", "ConReport")]
    [InlineData("lnk5", "FormView2", "20", "Leakage", "btnpdfcmp", "CompReport")]
    public void RequestsPageAndOpenTheirReport(string link, string formView, string ono, string second, string button, string report)
    {
        var b = Browser.Login("ravi", "pw2");
        b.Click(link);
        // With ono "10", page 1 shows 101 and page 2 shows 102; the report then holds 102, Meter
        // shift, Ravi and the address in that order.
        Assert.Equal(ono + "1", b.Text(formView + "_lblono"));
        b.Page(formView, 2);
        Assert.Equal(ono + "2", b.Text(formView + "_lblono"));
        b.Click(button);
        Assert.Equal("/" + report + ".aspx", b.Url);
        Assert.Matches("<td>" + ono + "2</td>[\\s\\S]*<td>" + second + "</td>[\\s\\S]*<td>Ravi</td>[\\s\\S]*<td>4 Hill Street</td>", b.Html);
    }

    [Theory]
    [InlineData("ConReport.aspx")]
    [InlineData("CompReport.aspx")]
    public void ReportWithoutRequestSendsToLogin(string report)
    {
        var b = new Browser();
        b.Open(report);
        Assert.Equal("/Login.aspx", b.Url);
    }

    [Theory]
    [InlineData("lnk4", "lblnodata", "CONNECTION")]
    [InlineData("lnk5", "lblnodata1", "COMPLAINT")]
    public void NoRequestsSaysSo(string link, string label, string kind)
    {
        var b = Browser.Login("nita", "pw6");
        b.Click(link);
        Assert.Equal("YOU HAVE NOT REQUESTED FOR ANY " + kind + " SERVICE YET !!", b.Text(label));
    }

    [Fact]
    public void LogoutEndsTheSession()
    {
        var b = Browser.Login("asha", "pw1");
        b.Click("lnk6");
        // After lnk6, opening the profile again is sent to Login.aspx, so the session user is
        // gone.
        b.Open("userprofile.aspx");
        Assert.Equal("/Login.aspx", b.Url);
    }
}
