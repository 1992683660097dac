using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }

/// <summary>
/// Starts the built site with its stand-ins (start.sh --no-build: a fresh database and maildir),
/// waits until it answers, and stops all of it afterwards.
/// </summary>
public class SiteFixture : IDisposable
{
    readonly Process host;

    public SiteFixture()
    {
        host = Process.Start(new ProcessStartInfo("bash", "start.sh --no-build") { WorkingDirectory = Site.Root });
        using var http = new HttpClient();
        for (var until = DateTime.Now.AddMinutes(3); ; Thread.Sleep(500))
        {
            try
            {
                if (http.GetAsync(Site.Url + "Default.aspx").Result.StatusCode == HttpStatusCode.OK) break;
            }
            catch (AggregateException) { }
            if (host.HasExited || DateTime.Now > until) throw new InvalidOperationException("the site did not start; see run/*.log");
        }
    }

    public void Dispose()
    {
        host.Kill(true);
        host.WaitForExit();
    }
}

/// <summary>
/// A browser of the running site, its database and its delivered mail.
/// </summary>
public class Site
{
    public const string Url = "http://127.0.0.1:8080/";
    public static readonly string Root = FindRoot(AppContext.BaseDirectory);
    readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Url) };

    static string FindRoot(string folder) =>
        File.Exists(Path.Combine(folder, "Site.sln")) ? folder : FindRoot(Path.GetDirectoryName(folder.TrimEnd('/')));

    /// <summary>The page's address after redirects, and its text.</summary>
    public (string Address, string Html) Get(string path)
    {
        var response = http.GetAsync(path).Result;
        return (response.RequestMessage.RequestUri.PathAndQuery, response.Content.ReadAsStringAsync().Result);
    }

    /// <summary>
    /// Posts the page's form back as a browser would: its hidden fields, the given fields, the
    /// event target and any files (field name, file name, content type, bytes).
    /// </summary>
    public (string Address, string Html) Postback(string path, string html, Dictionary<string, string> fields, string target = "", params (string Field, string Name, string Type, byte[] Data)[] files)
    {
        var form = new MultipartFormDataContent();
        var values = Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        values["__EVENTTARGET"] = target;
        foreach (var field in fields) values[field.Key] = field.Value;
        foreach (var value in values) form.Add(new StringContent(value.Value, Encoding.UTF8), value.Key);
        foreach (var file in files)
        {
            var content = new ByteArrayContent(file.Data);
            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(file.Type);
            form.Add(content, file.Field, file.Name);
        }
        var response = http.PostAsync(path, form).Result;
        return (response.RequestMessage.RequestUri.PathAndQuery, response.Content.ReadAsStringAsync().Result);
    }

    /// <summary>Posts JSON as a page's script does; returns the answer's text.</summary>
    public string PostJson(string path, string json) =>
        http.PostAsync(path, new StringContent(json, Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;

    /// <summary>Runs SQL on the site's database with values as @p0, @p1, ...; returns the rows.</summary>
    public static DataTable Sql(string sql, params object[] values)
    {
        using var adapter = new SqlDataAdapter(sql, "Data Source=127.0.0.1,14330;User ID=site;Password=site");
        for (int i = 0; i < values.Length; i++) adapter.SelectCommand.Parameters.AddWithValue("@p" + i, values[i]);
        var table = new DataTable();
        adapter.Fill(table);
        return table;
    }

    /// <summary>The mails delivered after the given ones, each as its headers and decoded body.</summary>
    public static List<string> MailsAfter(string[] before) =>
        MailFiles().Except(before).Select(file =>
        {
            string[] parts = File.ReadAllText(file).Split("\n\n", 2);
            string body = parts[0].Contains("Content-Transfer-Encoding: base64")
                ? Encoding.UTF8.GetString(Convert.FromBase64String(parts[1].Replace("\n", "")))
                : parts[1];
            return parts[0] + "\n\n" + body;
        }).ToList();

    public static string[] MailFiles() => Directory.GetFiles(Path.Combine(Root, "run/mail/new"));
}
