/*
 * Logs in through Browser and checks where the redirects end: the right pair reaches
 * /userprofile.aspx, and a wrong or empty pair stays on /Login.aspx with the error.
 */
using Xunit;

public class LoginTests
{
    [Fact]
    public void RightPasswordOpensTheProfile()
    {
        var b = Browser.Login("asha", "pw1");
        Assert.Equal("/userprofile.aspx", b.Url);
    }

    [Theory]
    [InlineData("asha", "wrong")]
    [InlineData("", "")]
    public void WrongOrEmptyStaysWithTheError(string user, string pass)
    {
        var b = Browser.Login(user, pass);
        Assert.Equal("/Login.aspx", b.Url);
        Assert.Equal("INVALID USER NAME OR PASSWORD", b.Text("lblerr"));
    }
}
