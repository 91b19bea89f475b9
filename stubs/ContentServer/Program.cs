// Stand-in for the content server behind Server:BaseUrl, which can't be had here. It answers
// GET /blogs/, /downloads/ and /distributors/ in the shapes the client's DTOs read, built from the
// records in a data folder (--data DIR; the sample data beside this file by default): blogs.json,
// downloads.json and distributors.json, each an array of records, read anew on every request. It
// serves the files in the folder's files/ at /files/{name}, and turns a download's relative
// file.url into an absolute one on its own address. Bind it with --urls http://127.0.0.1:PORT.
using System.Reflection;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.FileProviders;

var builder = WebApplication.CreateBuilder(args);
var dataFolder = Path.GetFullPath(builder.Configuration["data"]
    ?? typeof(Program).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "SampleData").Value!);
var app = builder.Build();

JsonArray ReadRecords(string fileName) => JsonNode.Parse(File.ReadAllText(Path.Combine(dataFolder, fileName)))!.AsArray();

app.MapGet("/blogs/", () =>
{
    var results = ReadRecords("blogs.json");
    return Results.Json(new JsonObject { ["results"] = results, ["total"] = results.Count });
});

app.MapGet("/downloads/", (HttpRequest request) =>
{
    var results = ReadRecords("downloads.json");
    foreach (var record in results)
    {
        var file = record?["values"]?["file"];
        if (file?["url"]?.GetValue<string>() is { } url && !url.Contains("://"))
        {
            file["url"] = $"{request.Scheme}://{request.Host}/{url.TrimStart('/')}";
        }
    }

    return Results.Json(Page(results, "downloads"));
});

app.MapGet("/distributors/", () => Results.Json(Page(ReadRecords("distributors.json"), "distributors")));

app.UseStaticFiles(new StaticFileOptions
{
    FileProvider = new PhysicalFileProvider(Path.Combine(dataFolder, "files")),
    RequestPath = "/files",
    ContentTypeProvider = new FileExtensionContentTypeProvider(),
    ServeUnknownFileTypes = true,
    DefaultContentType = "application/octet-stream"
});

Console.WriteLine($"Content server data: {dataFolder}");
app.Run();

// One page holds every record, so there is no next page to link to.
static JsonObject Page(JsonArray results, string type)
    => new() { ["results"] = results, ["total"] = results.Count, ["type"] = type, ["paging"] = null };
