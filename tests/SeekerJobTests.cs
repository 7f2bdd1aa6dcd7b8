/*
 * Follows a job from the admin dashboard to a seeker and back. AddJob creates the job through
 * AdminTests.AddJob and finds it again through jobsearch.aspx's two linked lists. Apply posts an
 * application from the job's detail page, and the tests check how the admin's appliedusers.aspx
 * finds that application: in the full list, by category, by id and by date. Other tests cover the
 * seeker's profile page, refused uploads, and fulldetail.aspx without a job or with an unknown
 * one.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace JobPortal.Tests;

[Collection("site")]
public class SeekerJobTests
{
    // A job added through the admin dashboard: its search path and its detail page.
    static (string Company, string CategoryId, string Detail) AddJob(string id)
    {
        // The company's value is read afresh from the search page's dropdownlit1, while the
        // category's value from the dashboard must equal droplist2's.
        var categoryId = AdminTests.AddJob(AdminTests.LogIn(), "Initech " + id, "Testing " + id, "Tester " + id);
        var search = new Browser();
        search.Get("jobsearch.aspx");
        var companyId = search.Option("dropdownlit1", "Initech " + id);
        // Choosing the company posts back and fills droplist2 with its categories.
        search.Event("dropdownlit1", fields: new() { ["dropdownlit1"] = companyId });
        Assert.Equal(categoryId, search.Option("droplist2", "Testing " + id));
        search.Event("droplist2", fields: new() { ["dropdownlit1"] = companyId, ["droplist2"] = categoryId });
        // Choosing the category fills gridview1. The category is new to this test and holds one
        // job, so the detail link found before the job's name cell is that job's own.
        var detail = Regex.Match(search.Table("gridview1"), "href=\"(fulldetail.aspx\\?send=\\d+)\".*?<td>Tester " + id + "</td>", RegexOptions.Singleline);
        Assert.True(detail.Success, "the job is not in the search's grid");
        return (companyId, categoryId, detail.Groups[1].Value);
    }

    /// <summary>
    /// Posts the detail page's application form as multipart with the picture; droplist1 gets the
    /// category's value, under which the admin later finds the application.
    /// </summary>
    static Browser Apply(string detail, string categoryId, string name, string picture)
    {
        var seeker = new Browser();
        seeker.Get(detail);
        seeker.Post(new() { ["txtname"] = name, ["Email"] = "a@example.org", ["txtmbl"] = "5550199", ["droplist1"] = categoryId, ["btn2"] = "Apply" },
            ("fileupload1", picture, SeekerAccountTests.Png));
        return seeker;
    }

    [Fact]
    public void SearchFindsTheJobAndItsDetail()
    {
        var id = Guid.NewGuid().ToString("N")[..8];
        var seeker = new Browser();
        seeker.Get(AddJob(id).Detail);
        // The detail page shows the job's name and the 30000 salary that AdminTests.AddJob gave
        // it.
        Assert.Contains($"Jobe Name : Tester {id}", seeker.Page);
        Assert.Contains("salary : 30000", seeker.Page);
    }

    [Fact]
    public void AnApplicationIsFoundByAllCategoryIdAndDate()
    {
        var id = Guid.NewGuid().ToString("N")[..8];
        var job = AddJob(id);
        // The name holds an ampersand, so the admin listings below must show it encoded as &amp;.
        Assert.Contains("alert('applies successfully')", Apply(job.Detail, job.CategoryId, $"Applicant {id} & Co", "face.png").Page);

        var anonymous = new Browser();
        anonymous.Get("appliedusers.aspx");
        // Without an admin session, appliedusers.aspx sends the visitor to the admin login.
        Assert.EndsWith("/adminlogin.aspx", anonymous.Url.AbsolutePath);
        var review = AdminTests.LogIn();
        review.Get("appliedusers.aspx");
        // The cell before the applicant's name holds the application's id, used below to look it
        // up by number.
        var row = Regex.Match(review.Table("gridview1"), $"<td>(\\d+)</td><td>Applicant {id} &amp; Co</td>");
        Assert.True(row.Success, "the application is not listed");
        // Choosing the category in drplst1 posts back and lists its applications in gridview2.
        review.Event("drplst1", fields: new() { ["drplst1"] = job.CategoryId });
        Assert.Contains($"<td>Applicant {id} &amp; Co</td>", review.Table("gridview2"));

        review.Get("appliedusers.aspx");
        review.Post(new() { ["txtcheck"] = row.Groups[1].Value, ["btn2"] = "Find" });
        Assert.Contains($"id=\"label1\">Applicant {id} &amp; Co</span>", review.Page);
        // The applicant's picture is served under /apply/ and must come back byte for byte.
        var picture = Regex.Match(review.Page, "id=\"image1\" src=\"(/apply/[^\"]+)\"").Groups[1].Value;
        Assert.Equal(SeekerAccountTests.Png, review.Fetch(picture).Content.ReadAsByteArrayAsync().Result);
        // An id with no application gives an alert instead of details.
        review.Post(new() { ["txtcheck"] = "999999", ["btn2"] = "Find" });
        Assert.Contains("alert('No applicatn found')", review.Page);

        // Today's date, in the form the date boxes take, bounds a one-day range that must include
        // the new application; a range in 2001 must leave it out.
        var today = DateTime.Now.ToString("yyyy-MM-dd");
        review.Post(new() { ["txtdate1"] = today, ["txtdate2"] = today, ["btnch"] = "Show" });
        Assert.Contains($"<td>Applicant {id} &amp; Co</td>", review.Table("gridview3"));
        review.Post(new() { ["txtdate1"] = "2001-01-01", ["txtdate2"] = "2001-12-31", ["btnch"] = "Show" });
        Assert.DoesNotContain($"Applicant {id}", review.Table("gridview3"));
    }

    [Fact]
    public void APictureOfAnotherTypeIsRefusedAndNothingStored()
    {
        var id = Guid.NewGuid().ToString("N")[..8];
        var job = AddJob(id);
        // A .gif name gives both alerts, and the admin's list must then not mention the applicant.
        var page = Apply(job.Detail, job.CategoryId, "Refused " + id, "face.gif").Page;
        Assert.Contains("alert('wrong formet')", page);
        Assert.Contains("alert('Please enter full detail')", page);
        Assert.DoesNotContain("Refused " + id, AdminTests.LogIn().Get("appliedusers.aspx"));
    }

    [Fact]
    public void ProfileShowsAndSavesTheSeekersDetails()
    {
        var email = $"profile{Guid.NewGuid():N}@example.org";
        var seeker = SeekerAccountTests.Register(email);
        seeker.Get("afterlogin.aspx");
        Assert.Contains("href=\"profile.aspx\"", seeker.Page);
        seeker.Get("profile.aspx");
        // The profile shows the email in txteml and must not write the password into any value.
        Assert.Contains($"value=\"{email}\" name=\"txteml\"", seeker.Page);
        Assert.DoesNotContain("value=\"secret\"", seeker.Page);
        var picture = Regex.Match(seeker.Page, "id=\"Image1\" src=\"([^\"]+)\"").Groups[1].Value;
        // Edit shows editable boxes prefilled from the account, such as the mobile 5550100 that
        // Register gave.
        seeker.Post(new() { ["btn2"] = "Edit" });
        Assert.Contains("value=\"5550100\" name=\"TextBox3\"", seeker.Page);
        // Save changes the name, email and mobile with the same password; the picture's path must
        // stay as before.
        seeker.Post(new() { ["TextBox1"] = "Renamed", ["TextBox2"] = "new" + email, ["TextBox3"] = "5550177", ["TextBox4"] = "secret", ["Button1"] = "Save" });
        seeker.Get("profile.aspx");
        Assert.Contains($"value=\"new{email}\" name=\"txteml\"", seeker.Page);
        Assert.Contains("value=\"Renamed\" name=\"txtn\"", seeker.Page);
        Assert.Contains("value=\"5550177\" name=\"txtmb\"", seeker.Page);
        Assert.Contains($"id=\"Image1\" src=\"{picture}\"", seeker.Page);
    }

    [Fact]
    public void TheProfilePictureChangesToAnUploadedPictureOnly()
    {
        var seeker = SeekerAccountTests.Register($"picture{Guid.NewGuid():N}@example.org");
        seeker.Get("profile.aspx");
        // A PNG upload shows a new picture under /images/ named new.png, served byte for byte. A
        // .gif name is then refused, and Image1 keeps that PNG's path.
        seeker.Post(new() { ["tb3"] = "Change picture" }, ("fileupload1", "new.png", SeekerAccountTests.Png));
        var picture = Regex.Match(seeker.Page, "id=\"Image2\" src=\"(/images/[^\"]+new.png)\"").Groups[1].Value;
        Assert.Equal(SeekerAccountTests.Png, seeker.Fetch(picture).Content.ReadAsByteArrayAsync().Result);
        seeker.Post(new() { ["tb3"] = "Change picture" }, ("fileupload1", "new.gif", SeekerAccountTests.Png));
        Assert.Contains("alert('upload in correct formet')", seeker.Page);
        seeker.Get("profile.aspx");
        Assert.Contains($"id=\"Image1\" src=\"{picture}\"", seeker.Page);
    }

    [Fact]
    public void FullDetailWithoutAJobGoesToLoginAndAnUnknownOneIsShownAsText()
    {
        var browser = new Browser();
        // Without send the page goes to login. An unknown send value, here "a< b" URL-encoded, is
        // written back HTML-encoded into lable1 rather than as markup.
        browser.Get("fulldetail.aspx");
        Assert.EndsWith("/login.aspx", browser.Url.AbsolutePath);
        Assert.Contains("id=\"lable1\">a&lt; b</span>", browser.Get("fulldetail.aspx?send=a%3C%20b"));
    }
}
