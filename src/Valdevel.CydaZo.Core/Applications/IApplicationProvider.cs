/*
 * Contracts for listing applications, checking whether one is running, and reading the running
 * app's own info.
 */
namespace Valdevel.CydaZo.Core.Applications;

public interface IApplicationProvider
{
    Task<List<Application>> GetApplications();
}

public interface IApplicationService
{
    Task<List<Application>> GetApplications();
}

public interface IApplicationRuntimeService
{
    bool IsRunning(Application application);
}

public interface ICurrentApplicationInfoService
{
    CurrentApplicationInfo GetCurrentApplicationInfo();
}
