/*
 * Defaults are DateTime.MinValue and not favorite, so applications with no record sort last.
 */
namespace Valdevel.CydaZo.Core.Applications;

public record ApplicationUsage
{
    public DateTime LastOpened { get; init; }
    public bool IsFavorite { get; init; }
}
