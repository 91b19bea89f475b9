/*
 * Registers the services the Blazor pages inject, apart from those each host registers itself,
 * such as the launcher, article and download services and focus service. All registrations are
 * singletons except the file downloader, which comes from the typed HTTP client factory. The usage
 * and settings repositories are built by factories because each needs a file path that the
 * container cannot supply.
 */
using System.IO.Abstractions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Valdevel.CydaZo.Core.Applications;
using Valdevel.CydaZo.Core.Applications.CydaZo;
using Valdevel.CydaZo.Core.Applications.NorCloud;
using Valdevel.CydaZo.Core.Applications.NorConnect;
using Valdevel.CydaZo.Core.Applications.NorVirtual;
using Valdevel.CydaZo.Core.Downloads;
using Valdevel.CydaZo.Core.Users;

namespace Valdevel.CydaZo.Blazor;

public static class BlazorLibrary
{
    /// <summary>
    /// Registers what the pages inject and does not depend on the host. The JSON files live in
    /// the user's local application data, in CydaZo/.
    /// </summary>
    public static void SetupBuilder(IHostApplicationBuilder builder)
    {
        var services = builder.Services;
        // Computed once at setup and captured by both repository factories, so usage.json and
        // settings.json always sit in the same folder.
        var dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CydaZo");

        services.AddSingleton<IFileSystem, FileSystem>();
        // Four registrations under one interface: resolving the enumerable of IApplicationProvider
        // yields all four in this order, while resolving a single one returns only the last
        // registered.
        services.AddSingleton<IApplicationProvider, CydaZoApplicationProvider>();
        services.AddSingleton<IApplicationProvider, NorCloudApplicationProvider>();
        services.AddSingleton<IApplicationProvider, NorConnectApplicationProvider>();
        services.AddSingleton<IApplicationProvider, NorVirtualApplicationProvider>();
        services.AddSingleton<IApplicationService, ApplicationService>();
        services.AddSingleton<IApplicationRuntimeService, ApplicationRuntimeService>();
        // Being a singleton, the factory runs on first resolve and the same repository instance
        // serves every page afterwards.
        services.AddSingleton<IApplicationUsageRepository>(sp =>
            new ApplicationUsageJsonRepository(sp.GetRequiredService<IFileSystem>(), Path.Combine(dataFolder, "usage.json")));
        services.AddSingleton<IUserSettingsRepository>(sp =>
            new UserSettingsJsonRepository(sp.GetRequiredService<IFileSystem>(), Path.Combine(dataFolder, "settings.json")));
        // A typed client: HttpFileDownloader is created per resolve with an HttpClient from the
        // factory.
        services.AddHttpClient<IFileDownloader, HttpFileDownloader>();
        services.AddSingleton<UiCultureService>();
    }
}
