/*
 * Covers a job seeker's account: registering with a picture and a resume, logging in and out, a
 * wrong password, and the dashboard without a session. Register also gives AdminTests and
 * SeekerJobTests a fresh signed-in seeker, each under an email made unique by a new GUID.
 */
using Xunit;

namespace JobPortal.Tests;

[Collection("site")]
public class SeekerAccountTests
{
    // Large enough that nginx keeps the upload in a temporary file on its way to the site.
    public static readonly byte[] Png = [0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, .. new byte[65536]];

    // Registers a new seeker through Register.aspx with a picture and a resume; the browser is left signed in.
    public static Browser Register(string email, string picture = "me.png")
    {
        var browser = new Browser();
        browser.Get("Register.aspx");
        // Files make this a multipart post: the picture gets the PNG header plus 64 KiB of zeros,
        // the resume a short PDF header.
        browser.Post(new() { ["txtname"] = "Seeker", ["txtemail"] = email, ["txtmobile"] = "5550100", ["txtpass"] = "secret", ["btn1"] = "Register" },
            ("fileuploadpic", picture, Png), ("fileuploadresume", "cv.pdf", "%PDF-1.4"u8.ToArray()));
        return browser;
    }

    /// <summary>
    /// No check is made here; callers assert where the browser ended up.
    /// </summary>
    static Browser LogIn(string email, string password)
    {
        var browser = new Browser();
        browser.Get("login.aspx");
        browser.Post(new() { ["txtemail"] = email, ["txtpass"] = password, ["btn1"] = "Log in" });
        return browser;
    }

    [Fact]
    public void RegisteringLandsOnTheDashboardWithThePictureServed()
    {
        var email = $"reg{Guid.NewGuid():N}@example.org";
        // A .gif name with PNG bytes is refused with an alert, and the same email then registers
        // successfully right after.
        var refused = Register(email, "me.gif");
        Assert.EndsWith("/Register.aspx", refused.Url.AbsolutePath);
        Assert.Contains("alert('upload corrict ')", refused.Page);
        var browser = Register(email);
        Assert.EndsWith("/afterlogin.aspx", browser.Url.AbsolutePath);
        Assert.Contains($">{email}</span>", browser.Page);
        // The picture is served under /images/ with a name ending in me.png, and fetching it must
        // return the uploaded bytes unchanged.
        var picture = System.Text.RegularExpressions.Regex.Match(browser.Page, "src=\"(/images/[^\"]+me.png)\"").Groups[1].Value;
        Assert.Equal(Png, browser.Fetch(picture).Content.ReadAsByteArrayAsync().Result);
    }

    [Fact]
    public void LoginLogoutAndTheDashboardWithoutASession()
    {
        var email = $"log{Guid.NewGuid():N}@example.org";
        Register(email);
        var browser = LogIn(email, "secret");
        Assert.EndsWith("/afterlogin.aspx", browser.Url.AbsolutePath);
        Assert.Contains($">{email}</span>", browser.Page);
        // lnkbtn1 logs out to login.aspx, after which the dashboard also sends the browser there.
        browser.Event("lnkbtn1");
        Assert.EndsWith("/login.aspx", browser.Url.AbsolutePath);
        browser.Get("afterlogin.aspx");
        Assert.EndsWith("/login.aspx", browser.Url.AbsolutePath);
    }

    [Fact]
    public void AWrongPasswordStaysOnLoginWhoseLinkLeadsToRegister()
    {
        var email = $"bad{Guid.NewGuid():N}@example.org";
        Register(email);
        var browser = LogIn(email, "not-it");
        Assert.EndsWith("/login.aspx", browser.Url.AbsolutePath);
        // linkbtn on the login page leads to registration.
        browser.Event("linkbtn");
        Assert.EndsWith("/Register.aspx", browser.Url.AbsolutePath);
    }
}
