using System.IO.Abstractions;

namespace Valdevel.CydaZo.Core.Applications;

/// <summary>
/// Where Windows keeps what the application discovery reads.
/// </summary>
public static class PathExtension
{
    /// <summary>
    /// The App Paths registry key (under HKEY_LOCAL_MACHINE) that names a program's executable.
    /// </summary>
    public static string GetWindowsRegistryAppPathsPath(this IPath path, string company, string program)
        => $@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\{program}.exe";

    /// <summary>
    /// The company's folder in the user's Start Menu programs.
    /// </summary>
    public static string GetStartMenuPath(this IPath path, string company)
        => path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), company);

    /// <summary>
    /// The company's folder in the Start Menu programs shared by all users.
    /// </summary>
    public static string GetCommonStartMenuPath(this IPath path, string company)
        => path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms), company);
}
