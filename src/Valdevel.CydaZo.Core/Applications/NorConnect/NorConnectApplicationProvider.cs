/*
 * Reports the NorConnect desktop program. Off Windows the list is empty. On Windows it always
 * holds exactly one entry, even when the program is not found.
 */
using System.IO.Abstractions;

namespace Valdevel.CydaZo.Core.Applications.NorConnect;

public class NorConnectApplicationProvider(IFileSystem fileSystem) : IApplicationProvider
{
    public async Task<List<Application>> GetApplications()
    {
        if (!OperatingSystem.IsWindows())
        {
            return new List<Application>();
        }

        // When the lookup fails, path and version are empty strings, so the entry has no parseable
        // version and no newer download is offered.
        var (applicationPath, applicationVersion) = fileSystem.GetApplicationPathAndVersion("Valdevel", "NorConnect");

        List<Application> applications =
        [
            new()
            {
                DisplayName = "NorConnect",
                DownloadKey = "norconnect",
                IconPath = "/assets/applications/norconnect-64x64.png",
                Version = applicationVersion,
                LaunchMode = LaunchMode.Exe,
                Path = applicationPath
            }
        ];

        return applications;
    }
}
