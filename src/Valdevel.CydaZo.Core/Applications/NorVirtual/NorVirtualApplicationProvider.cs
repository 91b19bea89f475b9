/*
 * Reports NorVirtual the same way: an empty list off Windows and exactly one entry on Windows.
 */
using System.IO.Abstractions;

namespace Valdevel.CydaZo.Core.Applications.NorVirtual;

public class NorVirtualApplicationProvider(IFileSystem fileSystem) : IApplicationProvider
{
    public async Task<List<Application>> GetApplications()
    {
        if (!OperatingSystem.IsWindows())
        {
            return new List<Application>();
        }

        // If the registry key does not resolve, a Start Menu shortcut target must contain both
        // "Valdevel" and "NorVirtual". If neither succeeds, path and version stay empty.
        var (applicationPath, applicationVersion) = fileSystem.GetApplicationPathAndVersion("Valdevel", "NorVirtual");

        List<Application> applications =
        [
            new()
            {
                DisplayName = "NorVirtual",
                DownloadKey = "norvirtual",
                IconPath = "/assets/applications/norvirtual.ico",
                Version = applicationVersion,
                LaunchMode = LaunchMode.Exe,
                Path = applicationPath
            }
        ];

        return applications;
    }
}
