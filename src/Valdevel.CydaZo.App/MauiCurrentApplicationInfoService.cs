/*
 * Reports the running app's display name and version from MAUI's AppInfo, and its executable path
 * from the process.
 */
using Valdevel.CydaZo.Core.Applications;

namespace Valdevel.CydaZo.App
{
    public class MauiCurrentApplicationInfoService : ICurrentApplicationInfoService
    {
        public CurrentApplicationInfo GetCurrentApplicationInfo()
        {
            // Path becomes empty rather than null when the executable path cannot be determined.
            return new CurrentApplicationInfo()
            {
                DisplayName = Microsoft.Maui.ApplicationModel.AppInfo.Current.Name,
                Version = Microsoft.Maui.ApplicationModel.AppInfo.Current.VersionString,
                Path = Environment.ProcessPath ?? string.Empty
            };
        }
    }
}
