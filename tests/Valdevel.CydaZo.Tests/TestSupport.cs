/*
 * Test doubles and fixtures shared by the test classes. A stub HTTP handler serves canned JSON and
 * file bytes by path and can hold requests at a gate. The file also holds that canned content and
 * a launcher that records calls instead of opening anything. Parallel test runs are turned off for
 * the assembly because tests change the process-wide UI culture.
 */
using System.Net;
using System.Text;
using Valdevel.CydaZo.Core.Applications;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Valdevel.CydaZo.Tests;

/// <summary>
/// Answers each request with what the function returns; counts nothing, fetches nothing.
/// </summary>
public sealed class StubHandler(Func<HttpRequestMessage, HttpResponseMessage> respond) : HttpMessageHandler
{
    /// <summary>
    /// Each request waits for this before it is answered.
    /// </summary>
    public Task Gate { get; set; } = Task.CompletedTask;

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        // Gate is read when the request arrives, so swapping Gate later does not affect requests
        // that are already waiting.
        await Gate;
        // respond runs only after the gate opens, so it sees any state a test changed while the
        // request was waiting.
        return respond(request);
    }

    public static StubHandler Failing() => new(_ => new HttpResponseMessage(HttpStatusCode.InternalServerError));

    /// <summary>
    /// The content server's three endpoints with the JSON below, and the files under /files/.
    /// </summary>
    public static StubHandler ContentServer(Func<string>? downloads = null) => new(request =>
        request.RequestUri!.AbsolutePath switch
        {
            "/blogs/" => Json(TestContent.Blogs),
            "/downloads/" => Json(downloads?.Invoke() ?? TestContent.Downloads),
            "/distributors/" => Json(TestContent.Distributors),
            var path when path.StartsWith("/files/") => new HttpResponseMessage { Content = new ByteArrayContent(TestContent.FileBytes) },
            _ => new HttpResponseMessage(HttpStatusCode.NotFound)
        });

    private static HttpResponseMessage Json(string json)
        => new() { Content = new StringContent(json, Encoding.UTF8, "application/json") };
}

public static class TestContent
{
    public const string BaseUrl = "http://content.test/";

    /// <summary>
    /// 200,000 bytes cycling through 0 to 255, large enough that the downloader test expects more
    /// than three progress reports.
    /// </summary>
    public static readonly byte[] FileBytes = Enumerable.Range(0, 200_000).Select(i => (byte)i).ToArray();

    /// <summary>
    /// The Guide post is expected in the article feed, and the Distributors post is filtered out by
    /// its URL.
    /// </summary>
    public const string Blogs = """
        {"results":[
          {"name":"Guide","pageExpiryDate":1798761600000,"archivedAt":1798761600000,"created":"2026-10-01T00:00:00Z","url":"https://www.valdevel.example/guide","postSummary":"summary","widgets":{"teaser":{"body":{"html":"<p>teaser</p>"}}}},
          {"name":"Distributors","created":"2026-12-01T00:00:00Z","url":"https://distributor.valdevel.example/find","postSummary":"x"}
        ],"total":2}
        """;

    /// <summary>
    /// The first title splits into CydaZo and 1.2.0. PageTests replaces "1.2.0" in this text to
    /// advertise a newer version.
    /// </summary>
    public const string Downloads = """
        {"results":[
          {"values":{"name":"Valdevel","download_title":"CydaZo - version 1.2.0","product_name":{"name":"cydazo"},"download_category":{"name":"software"},"file":{"url":"http://content.test/files/cydazo-1.2.0.msi"}}},
          {"values":{"name":"Valdevel","download_title":"CydaZo 1.2.0 notes","extra_info":"notes","download_category":{"name":"release_notes"},"date":1795161600000,"file":{"url":"http://content.test/files/notes.txt"}}}
        ],"total":2,"type":"downloads","paging":null}
        """;

    public const string Distributors = """
        {"results":[{"values":{"id":"1","name":"Fjord"}},{"values":{"id":"2","name":"Nordlys"}}],"total":2,"type":"distributors","paging":null}
        """;

    /// <summary>
    /// BaseAddress lets relative request URIs resolve to the stub's host.
    /// </summary>
    public static HttpClient Client(HttpMessageHandler handler) => new(handler) { BaseAddress = new Uri(BaseUrl) };
}

/// <summary>
/// Records what the app asks the desktop shell to do.
/// </summary>
public sealed class RecordingLauncher : ILauncher
{
    public List<string> Calls { get; } = [];

    public Task OpenFileAsync(string path) => Record($"file {path}");

    public Task OpenUrlAsync(string url) => Record($"url {url}");

    public Task RunExecutableAsync(string? path, string arguments = "") => Record($"exe {path} {arguments}");

    /// <summary>
    /// Each launcher method appends a string of the form "kind argument" (file, url or exe), which
    /// tests compare in order.
    /// </summary>
    private Task Record(string call)
    {
        Calls.Add(call);
        return Task.CompletedTask;
    }
}
