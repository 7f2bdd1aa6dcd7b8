using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace JobPortal.Tests;

// Starts the site with ./start, as a user would, on its own port, and stops it after the tests.
public sealed class Site : IDisposable
{
    public const string Address = "http://127.0.0.1:8090/";
    readonly Process start;

    public Site()
    {
        var root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
        var info = new ProcessStartInfo("bash", Path.Combine(root, "start")) { WorkingDirectory = root };
        info.Environment["PORT"] = "8090";
        start = Process.Start(info);
        using var client = new HttpClient();
        for (var until = DateTime.Now.AddMinutes(5); DateTime.Now < until; Thread.Sleep(1000))
        {
            if (start.HasExited)
                throw new InvalidOperationException("./start ended with " + start.ExitCode);
            try { if (client.GetAsync(Address).Result.IsSuccessStatusCode) return; }
            catch (AggregateException) { }
        }
        throw new TimeoutException("the site did not answer at " + Address);
    }

    public void Dispose()
    {
        Process.Start("kill", start.Id.ToString()).WaitForExit();
        start.WaitForExit(20000);
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }

// A browser's part: keeps the session cookie, follows redirects, and posts a page's form back with its hidden fields.
public class Browser
{
    readonly HttpClient client = new(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Site.Address) };
    public string Page { get; private set; } = "";
    public Uri Url { get; private set; } = new(Site.Address);

    public string Get(string path) => Load(client.GetAsync(path).Result);

    // Posts the form of the page last loaded, as multipart where files go with it as (field, file name, bytes).
    public string Post(Dictionary<string, string> fields, params (string Field, string Name, byte[] Data)[] files)
    {
        var values = new List<KeyValuePair<string, string>>();
        foreach (var hidden in new[] { "__VIEWSTATE", "__VIEWSTATEGENERATOR", "__EVENTVALIDATION" })
        {
            var value = Regex.Match(Page, $"id=\"{hidden}\" value=\"([^\"]*)\"");
            if (value.Success) values.Add(new(hidden, WebUtility.HtmlDecode(value.Groups[1].Value)));
        }
        values.AddRange(fields);
        if (files.Length == 0)
            return Load(client.PostAsync(Url, new FormUrlEncodedContent(values)).Result);
        var form = new MultipartFormDataContent();
        foreach (var (name, value) in values)
            form.Add(new StringContent(value), name);
        foreach (var (field, name, data) in files)
            form.Add(new ByteArrayContent(data), field, name);
        return Load(client.PostAsync(Url, form).Result);
    }

    // A postback raised by a link or an AutoPostBack list, as __doPostBack does.
    public string Event(string target, string argument = "", Dictionary<string, string> fields = null) =>
        Post(new Dictionary<string, string>(fields ?? new()) { ["__EVENTTARGET"] = target, ["__EVENTARGUMENT"] = argument });

    public HttpResponseMessage Fetch(string path) => client.GetAsync(path).Result;

    string Load(HttpResponseMessage response)
    {
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Url = response.RequestMessage.RequestUri;
        return Page = response.Content.ReadAsStringAsync().Result;
    }

    // The value of the option whose text is given, in the select with that id.
    public string Option(string select, string text) =>
        Regex.Match(Regex.Match(Page, $"id=\"{select}\">(.*?)</select>", RegexOptions.Singleline).Groups[1].Value,
            $"<option (?:selected=\"selected\" )?value=\"(\\d+)\">{Regex.Escape(text)}</option>").Groups[1].Value;

    public string Table(string id) => Regex.Match(Page, $"id=\"{id}\"[^>]*>(.*?)</table>", RegexOptions.Singleline).Groups[1].Value;
}
