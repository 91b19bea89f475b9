/*
 * Keeps usage records in one JSON file as a dictionary keyed by each application's path and
 * arguments. Every Get and Update reads the whole dictionary, and Update writes all of it back.
 */
using System.IO.Abstractions;

namespace Valdevel.CydaZo.Core.Applications;

public class ApplicationUsageJsonRepository : IApplicationUsageRepository
{
    private readonly JsonFileRepository<Dictionary<string, ApplicationUsage>> Repository;

    public ApplicationUsageJsonRepository(IFileSystem fileSystem, string filePath)
    {
        Repository = new(fileSystem, filePath);
    }

    /// <summary>
    /// Path "app.exe" with arguments "--x" gives "app.exe --x". Empty arguments leave a trailing
    /// space, which Trim removes. A blank path returns null, so such applications never get stored
    /// usage.
    /// </summary>
    private static string? GetKey(Application application)
    {
        if (string.IsNullOrWhiteSpace(application.Path))
        {
            return null;
        }

        return $"{application.Path} {application.PathArguments}".Trim();
    }

    public async Task<ApplicationUsage> Get(Application application)
    {
        var key = GetKey(application);
        if (key is null)
        {
            return new ApplicationUsage();
        }

        var usages = await Repository.ReadFromFile();

        return usages.GetValueOrDefault(key) ?? new ApplicationUsage();
    }

    public async Task Update(Application application, ApplicationUsage usage)
    {
        var key = GetKey(application);
        if (key is null)
        {
            return;
        }

        var usages = await Repository.ReadFromFile();

        usages[key] = usage;

        await Repository.WriteToFile(usages);
    }
}
