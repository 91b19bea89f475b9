/*
 * Holds the name, version and path of the running program. Every property must be set when the
 * record is created.
 */
using System.Diagnostics.CodeAnalysis;

namespace Valdevel.CydaZo.Core.Applications;

public record CurrentApplicationInfo
{
    public required string DisplayName { get; init; }
    public required string Version { get; init; }
    public required string Path { get; init; }
}
