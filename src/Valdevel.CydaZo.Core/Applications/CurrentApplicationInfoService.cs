/*
 * Describes the running program from its entry assembly, falling back to the executing assembly
 * when there is none. A missing name, version or process path is replaced with a fixed fallback.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Valdevel.CydaZo.Core.Applications;

public class CurrentApplicationInfoService : ICurrentApplicationInfoService
{
    public CurrentApplicationInfo GetCurrentApplicationInfo()
    {
        var assemblyName = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName();

        return new CurrentApplicationInfo
        {
            DisplayName = assemblyName.Name ?? "CydaZo",
            Version = assemblyName.Version?.ToString() ?? string.Empty,
            Path = Environment.ProcessPath ?? string.Empty
        };
    }
}
