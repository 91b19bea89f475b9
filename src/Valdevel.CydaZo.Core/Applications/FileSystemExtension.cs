/*
 * Finds installed Windows programs and reads their versions. GetApplicationPath first tries a
 * LocalMachine registry key built from company and program, then Start Menu shortcuts.
 * GetApplicationPathAndVersion combines that lookup with the file's version info and turns
 * failures into empty strings.
 */
using System.Diagnostics;
using System.IO.Abstractions;
using System.Runtime.Versioning;
using Microsoft.Win32;
using ShellLink;

namespace Valdevel.CydaZo.Core.Applications;

public static class FileSystemExtension
{
    /// <summary>
    /// ProductVersion is preferred and FileVersion is the fallback. A path that does not exist
    /// yields null.
    /// </summary>
    public static string? GetApplicationVersion(this IFileSystem fileSystem, string path)
        => fileSystem.Path.Exists(path)
            ? FileVersionInfo.GetVersionInfo(path) is { } applicationVersion
                ? applicationVersion.ProductVersion ?? applicationVersion.FileVersion
                : null
            : null;

    [SupportedOSPlatform("windows")]
    public static string? GetApplicationPath(this IFileSystem fileSystem, string company, string program)
    {
        var appPathsPath = fileSystem.Path.GetWindowsRegistryAppPathsPath(company, program);
        using var appPathsKey = Registry.LocalMachine.OpenSubKey(appPathsPath);

        // GetValue(null) reads the key's default value, which must be a string naming an existing
        // file.
        if (appPathsKey?.GetValue(null) is string appPathsApplicationPath &&
            fileSystem.File.Exists(appPathsApplicationPath))
        {
            return appPathsApplicationPath;
        }

        // The first root is searched before the second, subfolders included, and the first
        // matching shortcut wins.
        foreach (var startMenuRoot in new[]
        {
            fileSystem.Path.GetStartMenuPath(company),
            fileSystem.Path.GetCommonStartMenuPath(company)
        })
        {
            if (!fileSystem.Directory.Exists(startMenuRoot))
            {
                continue;
            }

            foreach (var shortcutPath in fileSystem.Directory.EnumerateFiles(startMenuRoot, "*.lnk", SearchOption.AllDirectories))
            {
                var linkTarget = Shortcut.ReadFromFile(shortcutPath).LinkTargetIDList.Path;

                // A target counts only if it is non-empty, contains both the company and the
                // program name ignoring case, and exists as a file.
                if (string.IsNullOrEmpty(linkTarget) ||
                    !linkTarget.Contains(company, StringComparison.OrdinalIgnoreCase) ||
                    !linkTarget.Contains(program, StringComparison.OrdinalIgnoreCase) ||
                    !fileSystem.File.Exists(linkTarget))
                {
                    continue;
                }

                return linkTarget;
            }
        }

        return null;
    }

    [SupportedOSPlatform("windows")]
    public static (string Path, string Version) GetApplicationPathAndVersion(this IFileSystem fileSystem, string company, string program)
    {
        var applicationPath = fileSystem.GetApplicationPath(company, program);

        // When nothing is found, both values are empty strings, and an unreadable version becomes
        // an empty string, so callers never receive null.
        if (string.IsNullOrWhiteSpace(applicationPath))
        {
            return (string.Empty, string.Empty);
        }

        var applicationVersion = fileSystem.GetApplicationVersion(applicationPath);

        return (applicationPath, applicationVersion ?? string.Empty);
    }
}
