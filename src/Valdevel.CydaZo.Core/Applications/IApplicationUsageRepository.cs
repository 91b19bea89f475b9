/*
 * Reads and writes per-application usage. The extension Update reads the current record, passes it
 * to apply and stores the result, for example u => u with { IsFavorite = true }.
 */
namespace Valdevel.CydaZo.Core.Applications;

public interface IApplicationUsageRepository
{
    Task<ApplicationUsage> Get(Application application);
    Task Update(Application application, ApplicationUsage usage);
}

public static class ApplicationUsageRepositoryExtension
{
    public static async Task Update(
        this IApplicationUsageRepository repository,
        Application application,
        Func<ApplicationUsage, ApplicationUsage> apply)
    {
        var usage = await repository.Get(application);

        await repository.Update(application, apply(usage));
    }
}
