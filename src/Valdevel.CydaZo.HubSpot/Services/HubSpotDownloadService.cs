/*
 * Maps HubSpot download records to Download objects, splitting each title into a name and a
 * version with a generated regular expression. Missing file, product or category values become
 * empty strings, and a null response yields an empty list.
 */
using Valdevel.CydaZo.Core.Downloads;
using Valdevel.CydaZo.HubSpot.Dto;
using Valdevel.CydaZo.HubSpot.Services;
using System.Text.RegularExpressions;

namespace Valdevel.CydaZo.HubSpot.Services;

public partial class HubSpotDownloadService : IDownloadService
{
    private IHubSpotClient _client;

    public HubSpotDownloadService(IHubSpotClient client)
    {
        _client = client;
    }

    public async Task<List<Download>> GetDownloads()
    {
        var downloadsData = await _client.GetDownloads();
        if (downloadsData == null)
        {
            return [];
        }

        return downloadsData.Results
            .Select(d =>
            {
                (var name, var version) = SplitTitleAndVersion(
                    d.Values.DownloadTitle);

                return new Download
                {
                    Name = name,
                    Version = version,
                    Url = d.Values.File?.Url ?? string.Empty,
                    ProductName = d.Values.ProductName?.Name ?? string.Empty,
                    Category = d.Values.DownloadCategory?.Name ?? string.Empty
                };
            })
            .ToList();
    }

    /// <summary>
    /// For example, "Tool - version 2.1" yields ("Tool", "2.1"), "Tool - 3.0-beta" yields ("Tool",
    /// "3.0-beta"), and "Tool" yields ("Tool", "").
    /// </summary>
    public static (string Name, string Version) SplitTitleAndVersion(string? downloadTitle)
    {
        if (downloadTitle == null)
        {
            // A null title gets the name "Unknown" and no version.
            return ("Unknown", string.Empty);
        }

        Match match = DownloadTitleAndVersionRegex().Match(downloadTitle);

        if (!match.Success)
        {
            // If there's no version, treat the entire string as the name
            return (downloadTitle.Trim(), string.Empty);
        }

        // Group 1 can end in a dash: "Tool -- version 1" captures "Tool -", which this chain
        // reduces to "Tool".
        string namePart = match.Groups[1].Value
            .Trim()
            .TrimEnd('-')
            .TrimEnd('–')   // handle en dash as well
            .Trim();

        string versionPart = match.Groups[2].Value.Trim();

        return (namePart, versionPart);
    }

    /// <summary>
    /// Accepts three separators before the version: a hyphen or en dash followed by "version", a
    /// dash directly before digits, or the word "version" alone. The version is digits and dots
    /// with an optional hyphenated suffix, and matching ignores case.
    /// </summary>
    [GeneratedRegex(@"^(.*?)\s*(?:[-–]\s*version\s*|[-–]\s*(?=[\d.]+)|\bversion\s*)([\d.]+(?:-\w+)?)\s*$",
          RegexOptions.IgnoreCase, "en-US")]
    private static partial Regex DownloadTitleAndVersionRegex();
}
