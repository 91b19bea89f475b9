namespace Valdevel.CydaZo.Core.Applications;

public interface ILauncher
{
    Task OpenFileAsync(string path);
    Task OpenUrlAsync(string url);
    Task RunExecutableAsync(string? path, string arguments = "");
}

public static class LauncherExtension
{
    /// <summary>
    /// A URL application opens its path; an executable runs its path with its arguments.
    /// </summary>
    public static Task Launch(this ILauncher launcher, Application application)
        => application.LaunchMode == LaunchMode.Url
            ? launcher.OpenUrlAsync(application.Path)
            : launcher.RunExecutableAsync(application.Path, application.PathArguments);
}
