namespace Valdevel.CydaZo.Core.Downloads;

/// <summary>
/// A file the content server offers: a version of a product in a category.
/// </summary>
public record Download
{
    public string Name { get; init; } = string.Empty;
    public string Version { get; init; } = string.Empty;
    public string Url { get; init; } = string.Empty;
    public string ProductName { get; init; } = string.Empty;
    public string Category { get; init; } = string.Empty;
}

public interface IDownloadService
{
    Task<List<Download>> GetDownloads();
}

public interface IFileDownloader
{
    /// <summary>
    /// Saves the file at the URL and returns the saved file's path, reporting progress in percent.
    /// </summary>
    Task<string> Download(string url, IProgress<double> progress);
}
