/*
 * Runs every registered provider concurrently and flattens their lists in provider order.
 */
namespace Valdevel.CydaZo.Core.Applications;

public class ApplicationService(IEnumerable<IApplicationProvider> applicationProviders)
    : IApplicationService
{
    public async Task<List<Application>> GetApplications()
        => (await Task.WhenAll(applicationProviders.Select(provider => provider.GetApplications()))).SelectMany(x => x).ToList();
}
