namespace Valdevel.CydaZo.Core.Applications;

/// <summary>
/// An application the hub lists. A record, so two loads of the same application are equal; an
/// empty Modules list is the shared empty array, so it compares equal too.
/// </summary>
public record Application
{
    public required string DisplayName { get; init; }
    public string DownloadKey { get; init; } = string.Empty;
    public string? IconPath { get; init; }
    public string Version { get; init; } = string.Empty;
    public LaunchMode LaunchMode { get; init; }
    public string Path { get; init; } = string.Empty;
    public string PathArguments { get; init; } = string.Empty;
    public IReadOnlyList<Application> Modules { get; init; } = [];

    /// <summary>
    /// Installed: it has a path to launch.
    /// </summary>
    public bool IsLaunchable => !string.IsNullOrWhiteSpace(Path);

    /// <summary>
    /// An installed executable; web applications have nothing to uninstall.
    /// </summary>
    public bool IsUninstallable => LaunchMode == LaunchMode.Exe && IsLaunchable;
}

public enum LaunchMode
{
    Exe,
    Url
}
