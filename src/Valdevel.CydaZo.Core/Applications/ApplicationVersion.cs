/*
 * Compares an application's installed version with available downloads. Each version string is
 * reduced to its first dotted number, so "v2.10.3-beta" compares numerically as 2.10.3.
 */
using System.Text.RegularExpressions;
using Valdevel.CydaZo.Core.Downloads;

namespace Valdevel.CydaZo.Core.Applications;

public static class ApplicationVersion
{
    public static bool HasNewerDownload(this Application application, IEnumerable<Download> downloads)
        => application.GetNewestDownload(downloads) is not null;

    public static Download? GetNewestDownload(
        this Application application,
        IEnumerable<Download> downloads)
    {
        // An unparseable installed version, such as "Latest" or an empty string, means no download
        // ever counts as newer.
        if (!TryParseVersion(application.Version, out var currentVersion))
        {
            return null;
        }

        // IsVersion is tested first, so a Version left null by a failed parse is never compared.
        // Only strictly higher versions remain, and the highest is returned.
        return downloads
            .Select(download => new
            {
                Download = download,
                IsVersion = TryParseVersion(download.Version, out var version),
                Version = version
            })
            .Where(download => download.IsVersion && download.Version.CompareTo(currentVersion) > 0)
            .OrderByDescending(download => download.Version)
            .Select(download => download.Download)
            .FirstOrDefault();
    }

    public static List<Download> OtherVersionDownloads(
        this Application application,
        IEnumerable<Download> downloads)
        => downloads
            .Where(download => !download.Version.Equals(application.Version, StringComparison.OrdinalIgnoreCase))
            .ToList();

    private static bool TryParseVersion(
        string? value,
        out Version version)
    {
        // Matches one to four dot-separated digit groups. A lone "5" matches, but Version.TryParse
        // needs at least two parts and rejects it.
        var match = Regex.Match(value!, @"\d+(?:\.\d+){0,3}");

        if (!match.Success)
        {
            version = new();

            return false;
        }

        return Version.TryParse(match.Value, out version);
    }
}
