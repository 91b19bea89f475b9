// The stand-in host's launcher. Executables run through the app's own MauiLauncher; opening a URL
// or a file is the desktop shell's work, and there is none here, so it is written to the console.
using Valdevel.CydaZo.App;
using Valdevel.CydaZo.Core.Applications;

namespace Valdevel.CydaZo.WebViewHost;

public class HostLauncher : ILauncher
{
    public Task OpenFileAsync(string path)
    {
        Console.WriteLine($"Open file: {path}");
        return Task.CompletedTask;
    }

    public Task OpenUrlAsync(string url)
    {
        Console.WriteLine($"Open URL: {url}");
        return Task.CompletedTask;
    }

    public Task RunExecutableAsync(string? path, string arguments = "")
        => new MauiLauncher().RunExecutableAsync(path, arguments);
}
