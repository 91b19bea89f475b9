using Valdevel.CydaZo.Core.Applications;
using System.Diagnostics;

namespace Valdevel.CydaZo.App
{
    /// <summary>
    /// This implementation of ILauncher uses the MAUI Essentials Launcher APIs
    /// to open URLs and files on the local system.
    /// </summary>
    public class MauiLauncher : ILauncher
    {
        public Task OpenFileAsync(string path)
        {
            return Microsoft.Maui.ApplicationModel.Launcher.OpenAsync(new Microsoft.Maui.ApplicationModel.OpenFileRequest()
            {
                File = new Microsoft.Maui.Storage.ReadOnlyFile(path)
            });
        }

        public Task OpenUrlAsync(string url)
        {
            // new Uri throws for a relative or malformed URL before anything is opened.
            return Microsoft.Maui.ApplicationModel.Launcher.OpenAsync(new Uri(url));
        }

        public Task RunExecutableAsync(string? path, string arguments = "")
        {

            // Paths ending in .exe start directly, with the executable's folder as working
            // directory so relative files resolve there. Any other path goes through the shell,
            // which picks the registered program.
            if (path!.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
            {
                Process.Start(new ProcessStartInfo(path, arguments)
                {
                    UseShellExecute = false,
                    WorkingDirectory = Path.GetDirectoryName(path)!
                })?.Dispose();
            }
            else
            {
                Process.Start(new ProcessStartInfo(path, arguments)
                {
                    UseShellExecute = true
                })?.Dispose();
            }

            // Completes once the process has started, without waiting for it to exit; disposing the
            // Process object releases its handle and leaves the process running.
            return Task.CompletedTask;
        }
    }
}
