/*
 * Test client for the site at a fixed local address. Html and Url keep the last response, and each
 * Click, Page or Upload rebuilds the form from Html and posts it back to Url, so every call acts
 * on the page the previous one reached. Control ids are passed bare and turned into the names and
 * client ids the site renders under its ctl00/body prefix.
 */
using System.Net;
using System.Text.RegularExpressions;

// Uses the running site as a browser does: one cookie session, and each post sends back
// every field of the last page (hidden fields, text boxes, the selected option) as multipart.
public class Browser
{
    const string Site = "http://127.0.0.1:8080/";
    /// <summary>
    /// The cookie container keeps the session cookie, so the login done by Login carries over to
    /// later requests.
    /// </summary>
    readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
    public string Html = "", Url = "";

    public static Browser Login(string user, string pass)
    {
        var b = new Browser();
        b.Open("Login.aspx");
        b.Click("btnlogin", "txtuser", user, "txtpass", pass);
        return b;
    }

    public void Open(string page) => Read(http.GetAsync(Site + page).Result);

    // Presses a Button, or a LinkButton ("lnk..."), after setting the given fields (id, value, ...).
    public void Click(string id, params string[] set)
    {
        var f = Fields();
        // set holds id/value pairs: ("txtfnm", "Mina", "ddluserct", "3") overwrites two fields.
        for (int i = 0; i < set.Length; i += 2) f[Name(set[i])] = set[i + 1];
        // A LinkButton posts back by naming itself in __EVENTTARGET; a Button is sent as its own
        // field, and any value does.
        if (id.StartsWith("lnk")) f["__EVENTTARGET"] = Name(id);
        else f[Name(id)] = "x";
        Post(f);
    }

    // Pages a FormView as its pager link does.
    public void Page(string formView, int page)
    {
        var f = Fields();
        f["__EVENTTARGET"] = Name(formView);
        f["__EVENTARGUMENT"] = "Page$" + page;
        Post(f);
    }

    // Presses a button with a file chosen in the FileUpload.
    public void Upload(string button, string fileName, byte[] data) => Post(Fields(), fileName, data, Name(button));

    /// <summary>
    /// Returns the decoded text, up to the first tag, inside the element with that rendered id, or
    /// an empty string when none matches.
    /// </summary>
    public string Text(string id) => WebUtility.HtmlDecode(Regex.Match(Html, "id=\"ctl00_body_" + id + "\"[^>]*>([^<]*)<").Groups[1].Value);

    public string Field(string id) => Fields().GetValueOrDefault(Name(id));

    public string Src(string id) => Regex.Match(Html, "<img id=\"ctl00_body_" + id + "\"[^>]* src=\"([^\"]*)\"").Groups[1].Value;

    static string Name(string id) => "ctl00$body$" + id;

    void Post(Dictionary<string, string> fields, string fileName = null, byte[] data = null, string button = null)
    {
        var content = new MultipartFormDataContent();
        foreach (var p in fields) content.Add(new StringContent(p.Value), p.Key);
        if (fileName != null)
        {
            // Fields leaves out submit and file inputs, so the file goes under the fupropic upload
            // name and the pressed button is added here.
            content.Add(new ByteArrayContent(data), Name("fupropic"), fileName);
            content.Add(new StringContent("x"), button);
        }
        Read(http.PostAsync(Site + Url.TrimStart('/'), content).Result);
    }

    void Read(HttpResponseMessage r)
    {
        // The path of the final request, after any redirects the handler followed, so a redirect
        // to Login.aspx shows up here.
        Url = r.RequestMessage.RequestUri.AbsolutePath;
        Html = r.Content.ReadAsStringAsync().Result;
    }

    Dictionary<string, string> Fields()
    {
        var f = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, "<input [^>]*>"))
        {
            string name = Attr(m.Value, "name"), type = Attr(m.Value, "type");
            if (name != null && type != "submit" && type != "file") f[name] = WebUtility.HtmlDecode(Attr(m.Value, "value") ?? "");
        }
        foreach (Match m in Regex.Matches(Html, "<select name=\"([^\"]*)\".*?</select>", RegexOptions.Singleline))
            f[m.Groups[1].Value] = Regex.Match(m.Value, "selected=\"selected\" value=\"([^\"]*)\"").Groups[1].Value;
        foreach (Match m in Regex.Matches(Html, "<textarea [^>]*name=\"([^\"]*)\"[^>]*>\\s*([^<]*)</textarea>"))
            f[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        return f;
    }

    static string Attr(string tag, string name)
    {
        var m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
        return m.Success ? m.Groups[1].Value : null;
    }
}
