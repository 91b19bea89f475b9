/*
 * Supplies one fixed entry that is opened by URL. Its version "Latest" has no digits, so
 * ApplicationVersion never reports a newer download, and its download key is empty.
 */
namespace Valdevel.CydaZo.Core.Applications.NorCloud;

public class NorCloudApplicationProvider : IApplicationProvider
{
    public async Task<List<Application>> GetApplications()
    {
        List<Application> applications =
        [
            new()
            {
                DisplayName = "NorCloud",
                DownloadKey = string.Empty,
                IconPath = "/assets/applications/norcloud-64x64.png",
                Version = "Latest",
                LaunchMode = LaunchMode.Url,
                Path = "https://norcloud.example"
            }
        ];

        return applications;
    }
}
