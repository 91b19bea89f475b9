/*
 * Progress is reported in percent: 0 before the first read, once per buffer when the length is
 * known, and 100 at the end.
 */
using System.IO.Abstractions;

namespace Valdevel.CydaZo.Core.Downloads;

/// <summary>
/// Streams a URL over HTTP into the user's Downloads folder under the URL's file name. An HTTP
/// error throws.
/// </summary>
public class HttpFileDownloader(HttpClient httpClient, IFileSystem fileSystem) : IFileDownloader
{
    public async Task<string> Download(string url, IProgress<double> progress)
    {
        // ResponseHeadersRead returns once the headers arrive, so the body is streamed to disk
        // rather than buffered in memory.
        using var response = await httpClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
        response.EnsureSuccessStatusCode();

        var folder = fileSystem.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
        fileSystem.Directory.CreateDirectory(folder);
        var path = fileSystem.Path.Combine(folder, fileSystem.Path.GetFileName(new Uri(url).LocalPath));

        var length = response.Content.Headers.ContentLength;
        await using var source = await response.Content.ReadAsStreamAsync();
        await using var target = fileSystem.File.Create(path);
        var buffer = new byte[81920];
        long received = 0;
        int read;
        progress.Report(0);
        while ((read = await source.ReadAsync(buffer)) > 0)
        {
            await target.WriteAsync(buffer.AsMemory(0, read));
            received += read;
            // With no Content-Length or a zero one, only the 0 and 100 reports are made. With a
            // length of 800, after 200 bytes it reports 25.
            if (length > 0)
            {
                progress.Report(100.0 * received / length.Value);
            }
        }

        progress.Report(100);
        return path;
    }
}
