/*
 * Lists the running program itself as one executable entry. Its version and path come from the
 * current process, so the version checks and the running check apply to this program. No async
 * work happens, so the result is wrapped with Task.FromResult.
 */
namespace Valdevel.CydaZo.Core.Applications.CydaZo;

public class CydaZoApplicationProvider(ICurrentApplicationInfoService currentApplicationInfoService) : IApplicationProvider
{
    public Task<List<Application>> GetApplications()
    {
        var currentApplicationInfo = currentApplicationInfoService.GetCurrentApplicationInfo();

        List<Application> applications =
        [
            new()
            {
                DisplayName = "CydaZo",
                DownloadKey = "cydazo",
                IconPath = "/assets/logo.svg",
                Version = currentApplicationInfo.Version,
                LaunchMode = LaunchMode.Exe,
                Path = currentApplicationInfo.Path
            }
        ];

        return Task.FromResult(applications);
    }
}
