/*
 * Copies the repository's src folder into a fresh temporary folder, runs start.sh there on a
 * loopback port, and blocks until index.aspx answers with a success status. Tests then overwrite
 * the XML data files in that copy through Reset and inspect them through Read and Ids. Browser
 * keeps its own cookies and the last page and URL it was shown, and posts forms by scraping the
 * hidden fields and form action out of that page. Dispose sends kill to start.sh, waits for it to
 * exit, then deletes the copy.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace IT_Project_2014.Tests;

/// <summary>A copy of the built web root served by start.sh on a free loopback port.</summary>
public sealed class Site : IDisposable
{
    public readonly string Root = Directory.CreateTempSubdirectory("it2014-").FullName;
    public readonly Uri Address;
    readonly Process server;

    public Site()
    {
        // Climbs four folders up from the test binaries' folder to the repository root, where src
        // and start.sh are expected.
        var repo = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
        var src = Path.Combine(repo, "src");
        foreach (var file in Directory.GetFiles(src, "*", SearchOption.AllDirectories))
        {
            var name = Path.GetRelativePath(src, file);
            // Prefix and suffix tests on the relative path, so any top-level entry whose name
            // begins with "obj" is skipped too.
            if (name.StartsWith("obj") || name.EndsWith(".sqlite")) continue;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Root, name))!);
            File.Copy(file, Path.Combine(Root, name));
        }
        // Port 0 makes the OS pick a free port; the listener is stopped at once so start.sh can
        // bind that port itself.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        Address = new Uri($"http://127.0.0.1:{port}/");
        server = Process.Start(Path.Combine(repo, "start.sh"), $"{port} {Root}");
        using var http = new HttpClient();
        // Polls every 500 ms; a refused connection surfaces through .Result as AggregateException
        // and a non-success status just retries, until two minutes pass and the constructor
        // throws.
        for (var start = DateTime.Now; ; Thread.Sleep(500))
        {
            try { if (http.GetAsync(Address + "index.aspx").Result.IsSuccessStatusCode) break; }
            catch (AggregateException) { }
            if (DateTime.Now - start > TimeSpan.FromMinutes(2)) throw new TimeoutException("The site did not start.");
        }
    }

    /// <summary>Writes the settings file, and a list file with one item per name.</summary>
    public void Reset(int number, params string[] names)
    {
        // Both files are rewritten whole, so each test starts from known data regardless of
        // earlier tests.
        File.WriteAllText(Path.Combine(Root, "Register_Settings.xml"),
            $"<settings>\n  <title>Zjazd</title>\n  <description>Opis zjazdu</description>\n  <number>{number}</number>\n</settings>");
        File.WriteAllText(Path.Combine(Root, "Register_List.xml"), "<list>" + string.Concat(names.Select((n, i) =>
            $"<item><id>{i + 1}</id><name>{n}</name><surname>Nowak</surname><email>{n}@example.com</email></item>")) + "</list>");
    }

    public string Read(string name) => File.ReadAllText(Path.Combine(Root, name));

    /// <summary>
    /// Returns the id texts in file order; an empty list gives an empty array.
    /// </summary>
    public string[] Ids() => Regex.Matches(Read("Register_List.xml"), "<id>(.*?)</id>").Select(m => m.Groups[1].Value).ToArray();

    public void Dispose()
    {
        // SIGTERM lets start.sh stop nginx and the FastCGI server and remove its run folder.
        Process.Start("kill", server.Id.ToString()).WaitForExit();
        // Waiting here ensures the server has exited before its web root is deleted.
        server.WaitForExit();
        Directory.Delete(Root, true);
    }
}

/// <summary>A visitor with its own cookies; Page is the last page it was shown.</summary>
public sealed class Browser(Site site)
{
    /// <summary>
    /// A separate cookie container per Browser keeps each visitor's session and sign-in apart;
    /// BaseAddress lets Get take relative paths.
    /// </summary>
    readonly HttpClient http = new(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = site.Address };
    public string Page = "";
    public string Url = "";

    public string Get(string path) => Show(http.GetAsync(path).Result);

    /// <summary>Posts the current page's form: its hidden fields, and the given ones.</summary>
    public string Post(params (string Name, string Value)[] fields)
    {
        // The pattern expects ASP.NET's attribute order type, name, id, value, which is how fields
        // such as __VIEWSTATE are rendered; given fields then override or add entries.
        var form = Regex.Matches(Page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        foreach (var (name, value) in fields) form[name] = value;
        // The action is resolved against the last response's URL; with no form found it is empty
        // and the post goes to that URL itself.
        var action = Regex.Match(Page, "<form method=\"post\" action=\"([^\"]*)\"").Groups[1].Value;
        return Show(http.PostAsync(new Uri(new Uri(Url), action), new FormUrlEncodedContent(form)).Result);
    }

    /// <summary>
    /// Takes the text between the tag carrying this id and the next '&lt;', HTML-decoded and
    /// trimmed; an absent id yields "".
    /// </summary>
    public string Text(string id) => WebUtility.HtmlDecode(Regex.Match(Page, $"id=\"{id}\"[^>]*>([^<]*)<").Groups[1].Value).Trim();

    /// <summary>
    /// Matches only when href directly follows the id attribute; otherwise returns "".
    /// </summary>
    public string Href(string id) => Regex.Match(Page, $"id=\"{id}\" href=\"([^\"]*)\"").Groups[1].Value;

    public string Register(string name, string surname, string email) =>
        Post(("TextBox1_Imie", name), ("TextBox2_Nazwisko", surname), ("TextBox3_Email", email), ("Button1_Rejestruj", "Zarejestruj"));

    /// <summary>Posts the sign-in form on the current page.</summary>
    public string SignIn(string password = "admin2014") =>
        Post(("Login1$UserName", "admin"), ("Login1$Password", password), ("Login1$LoginButton", "Zaloguj"));

    string Show(HttpResponseMessage response)
    {
        // Throws on any non-success status, so an unexpected error page fails the test here.
        response.EnsureSuccessStatusCode();
        // After automatic redirects RequestMessage holds the final request, so Url is where the
        // browser ended up, which tests check with EndsWith.
        Url = response.RequestMessage!.RequestUri!.ToString();
        return Page = response.Content.ReadAsStringAsync().Result;
    }
}
