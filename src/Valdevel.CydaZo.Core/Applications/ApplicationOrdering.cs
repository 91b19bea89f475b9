/*
 * Orders application lists for display. Two methods sort by looked-up usage records, and
 * PreserveOrder re-applies an earlier list's order to a new list, matching entries by display
 * name.
 */
namespace Valdevel.CydaZo.Core.Applications;

public static class ApplicationOrdering
{
    /// <summary>
    /// Most recently opened comes first. An application missing from applicationUsage makes the
    /// indexer throw KeyNotFoundException, and ties keep their input order because LINQ ordering is
    /// stable.
    /// </summary>
    public static List<Application> OrderByLastOpened(
        this IEnumerable<Application> applications,
        IReadOnlyDictionary<Application, ApplicationUsage> applicationUsage)
        => applications
            .Select(application => (Application: application, Usage: applicationUsage[application]))
            .OrderByDescending(pair => pair.Usage.LastOpened)
            .Select(pair => pair.Application)
            .ToList();

    /// <summary>
    /// Favorites come first, since true sorts above false when descending, and each group runs from
    /// most to least recently opened.
    /// </summary>
    public static List<Application> OrderByFavoriteAndLastOpened(
        this IEnumerable<Application> applications,
        IReadOnlyDictionary<Application, ApplicationUsage> applicationUsage)
        => applications
            .Select(application => (Application: application, Usage: applicationUsage[application]))
            .OrderByDescending(pair => pair.Usage.IsFavorite)
            .ThenByDescending(pair => pair.Usage.LastOpened)
            .Select(pair => pair.Application)
            .ToList();

    public static List<Application> PreserveOrder(
        this IEnumerable<Application> applications,
        IReadOnlyList<Application> previouslyOrderedApplications)
    {
        var order = new Dictionary<string, int>();

        for (var index = 0; index < previouslyOrderedApplications.Count; index++)
        {
            // TryAdd keeps the first index when two earlier entries share a display name.
            order.TryAdd(GetOrderKey(previouslyOrderedApplications[index]), index);
        }

        return applications
            .Select((application, index) => (Application: application, Index: index))
            .OrderBy(pair => order.GetValueOrDefault(
                GetOrderKey(pair.Application),
                previouslyOrderedApplications.Count + pair.Index))
            .Select(pair => pair.Application)
            .ToList();
    }

    private static string GetOrderKey(Application application)
        => application.DisplayName;
}
