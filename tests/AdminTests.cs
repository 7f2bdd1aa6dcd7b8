/*
 * Drives the admin pages through Browser as a user would. LogIn posts the login form and returns
 * the browser wherever the site left it. AddJob chains the dashboard's postbacks so that tests
 * here and in SeekerJobTests have a company, a category and a job to work on. Each test makes its
 * names unique with a slice of a new GUID, because every class in the "site" collection shares one
 * running site, so what one test adds stays visible to the others. Assertions read the resulting
 * page, its URL or a table's HTML.
 */
using Xunit;

namespace JobPortal.Tests;

/// <summary>
/// Puts this class in the "site" collection, so its tests share the one Site fixture and xUnit does
/// not run them in parallel with the collection's other classes.
/// </summary>
[Collection("site")]
public class AdminTests
{
    /// <summary>
    /// Loads the login page first so that Post has its view state to send back. Nothing is checked
    /// here, so a wrong password returns a browser left on adminlogin.aspx, which the login test
    /// relies on.
    /// </summary>
    public static Browser LogIn(string password = "admin123")
    {
        var browser = new Browser();
        browser.Get("adminlogin.aspx");
        browser.Post(new() { ["txtemail"] = "admin@jobportal.local", ["txtpass"] = password, ["btn1"] = "Log in" });
        return browser;
    }

    // Adds a company, a category under it and a job under that through the dashboard; returns the category's id.
    public static string AddJob(Browser admin, string company, string category, string job)
    {
        admin.Get("afteradminlogin.aspx");
        admin.Post(new() { ["txtcmp"] = company, ["btn1"] = "Add company" });
        // Reloads the dashboard so the new company is listed in ddlcmpy; Option returns "" when no
        // option has that text.
        admin.Get("afteradminlogin.aspx");
        var companyId = admin.Option("ddlcmpy", company);
        // Raises ddlcmpy's postback with the company chosen, as selecting it in a browser would,
        // before the category is posted under it.
        admin.Event("ddlcmpy", fields: new() { ["ddlcmpy"] = companyId });
        admin.Post(new() { ["ddlcmpy"] = companyId, ["txtctr"] = category, ["Button1"] = "Add category" });
        admin.Get("afteradminlogin.aspx");
        // Chooses the company again on a fresh dashboard so ddlctr lists its categories, from
        // which the new category's value is read.
        admin.Event("ddlcmpy", fields: new() { ["ddlcmpy"] = companyId });
        var categoryId = admin.Option("ddlctr", category);
        // Every job gets the same qualification, salary and details; the grid checks below and
        // SeekerJobTests' "salary : 30000" depend on these values.
        admin.Post(new() { ["ddlcmpy"] = companyId, ["ddlctr"] = categoryId, ["txtnm"] = job, ["txtqua"] = "BSc", ["txtsala"] = "30000", ["txtdetai"] = "Day shift", ["btup"] = "Add job" });
        return categoryId;
    }

    // The index of a job's row in the dashboard's job grid.
    static int FindJob(Browser admin, string job)
    {
        // Splitting on </tr> leaves the header as piece 0, so a match must be above 0 and the
        // row's grid index is one less: "hdr</tr>", "Keep ab12, BSc…</tr>" gives 1 and returns 0.
        // The trailing comma matches the name as the first field of the "name, qualification,
        // salary, details" text.
        var row = Array.FindIndex(admin.Table("gridview1").Split("</tr>"), r => r.Contains(job + ","));
        Assert.True(row > 0, job + " is not in the job grid");
        return row - 1;
    }

    [Fact]
    public void AdminLoginReachesTheDashboardAndAWrongPasswordIsTold()
    {
        // A correct password ends on the dashboard once Browser has followed the redirect.
        Assert.EndsWith("/afteradminlogin.aspx", LogIn().Url.AbsolutePath);
        var wrong = LogIn("nope");
        Assert.EndsWith("/adminlogin.aspx", wrong.Url.AbsolutePath);
        Assert.Contains("alert('wrong password')", wrong.Page);
    }

    [Fact]
    public void CompaniesCategoriesAndJobsAreAddedAndListed()
    {
        var id = Guid.NewGuid().ToString("N")[..8];
        var admin = LogIn();
        AddJob(admin, "Acme " + id, "Welding " + id, "Welder " + id);
        // A second company without any category or job checks that a company on its own is listed
        // too.
        admin.Post(new() { ["txtcmp"] = "Globex " + id, ["btn1"] = "Add company" });
        admin.Get("afteradminlogin.aspx");
        Assert.NotEqual("", admin.Option("ddlcmpy", "Acme " + id));
        Assert.NotEqual("", admin.Option("ddlcmpy", "Globex " + id));
        // The grid shows a job as its name, qualification, salary and details joined by ", ".
        Assert.Contains($"Welder {id}, BSc, 30000, Day shift", admin.Table("gridview1"));
    }

    [Fact]
    public void TheJobGridEditsAndDeletesJobs()
    {
        var id = Guid.NewGuid().ToString("N")[..8];
        var admin = LogIn();
        AddJob(admin, "Edit " + id, "Cat " + id, "Keep " + id);
        AddJob(admin, "Drop " + id, "Cat " + id, "Gone " + id);
        admin.Get("afteradminlogin.aspx");
        // "Edit$" plus the row's index puts that row into edit mode, as the grid's Edit link
        // would.
        admin.Event("gridview1", "Edit$" + FindJob(admin, "Keep " + id));
        // Takes the naming prefix, ending in "$", that the edited row gives its controls, read
        // from its salary box; the update control and all four fields carry it.
        var prefix = System.Text.RegularExpressions.Regex.Match(admin.Page, @"name=""(gridview1\$ctl\d+\$)txtsalr""").Groups[1].Value;
        // Raises the row's ctl00 control with all four fields, only the salary changed to 45000.
        admin.Event(prefix + "ctl00", fields: new() { [prefix + "txtname"] = "Keep " + id, [prefix + "txtqua"] = "BSc", [prefix + "txtsalr"] = "45000", [prefix + "txtdet"] = "Day shift" });
        admin.Get("afteradminlogin.aspx");
        Assert.Contains($"Keep {id}, BSc, 45000, Day shift", admin.Table("gridview1"));

        // The row index is looked up again on the reloaded grid before deleting.
        admin.Event("gridview1", "Delete$" + FindJob(admin, "Gone " + id));
        admin.Get("afteradminlogin.aspx");
        Assert.DoesNotContain("Gone " + id, admin.Page);
        Assert.Contains("Keep " + id, admin.Page);
    }

    [Fact]
    public void CheckListsRegisteredSeekers()
    {
        var email = $"listed{Guid.NewGuid():N}@example.org";
        SeekerAccountTests.Register(email);
        var admin = LogIn();
        // Posting the check button fills gridview2, which must list the seeker registered just
        // before by email.
        admin.Post(new() { ["check"] = "Show" });
        Assert.Contains($"<td>{email}</td>", admin.Table("gridview2"));
    }

    [Fact]
    public void TheDashboardNeedsASessionAndLogoutGoesHome()
    {
        var admin = LogIn();
        // linkbtn logs out to a page linking to jobsearch.aspx, and the dashboard then sends the
        // browser to the admin login, so the session is gone.
        admin.Event("linkbtn");
        Assert.Contains("href=\"jobsearch.aspx\"", admin.Page);
        admin.Get("afteradminlogin.aspx");
        Assert.EndsWith("/adminlogin.aspx", admin.Url.AbsolutePath);
    }
}
