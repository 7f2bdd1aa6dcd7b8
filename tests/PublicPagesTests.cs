/*
 * Checks that the site root and Default.aspx each link to every main page, requesting each with a
 * new Browser that has no session.
 */
using Xunit;

namespace JobPortal.Tests;

[Collection("site")]
public class PublicPagesTests
{
    [Theory]
    [InlineData("")]
    [InlineData("Default.aspx")]
    public void HomePageLinksToEveryPart(string path)
    {
        var page = new Browser().Get(path);
        foreach (var link in new[] { "login.aspx", "Register.aspx", "jobsearch.aspx", "adminlogin.aspx", "about.aspx", "contactus.aspx" })
            Assert.Contains($"href=\"{link}\"", page);
    }
}
