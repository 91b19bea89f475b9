/*
 * Assembles the app's configuration and dependency container at startup. Settings come from an
 * appsettings.json embedded in the assembly. The HubSpot client takes its base address from
 * Server:BaseUrl. The article, download, app-info, launcher and focus services are registered as
 * singletons before the Blazor library applies its own setup.
 */
using Microsoft.AspNetCore.Components.WebView.Maui;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Valdevel.CydaZo.Blazor;
using Valdevel.CydaZo.Core.Applications;
using Valdevel.CydaZo.Core.Articles;
using Valdevel.CydaZo.Core.Downloads;
using Valdevel.CydaZo.HubSpot;
using Valdevel.CydaZo.HubSpot.Services;
using System.Reflection;

namespace Valdevel.CydaZo.App
{
    public static class MauiProgram
    {
        public static MauiApp CreateMauiApp()
        {
            var builder = MauiApp.CreateBuilder();

            builder
                .UseMauiApp<App>()
                .ConfigureFonts(fonts =>
                {
                    fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                });

            var fileProvider = new EmbeddedFileProvider(Assembly.GetExecutingAssembly());
            // A missing embedded file fails startup because optional is false, and settings are
            // read once without reloading.
            builder.Configuration.AddJsonFile(fileProvider, "appsettings.json", optional: false, reloadOnChange: false);

            builder.Services.AddMauiBlazorWebView();

            builder.Services.AddHttpClient();
            // The base URL is read each time a client instance is configured, so a missing key
            // throws when the client is created, not at registration.
            builder.Services.AddHttpClient<IHubSpotClient, HubSpotClient>((sp, client) =>
            {
                var baseUrl = sp.GetRequiredService<IConfiguration>()
                    .GetSection("Server")["BaseUrl"]
                    ?? throw new InvalidOperationException("Server:BaseUrl is not configured");
                client.BaseAddress = new Uri(baseUrl);
            });
            builder.Services.AddSingleton<IArticleService, HubSpotArticleService>();
            builder.Services.AddSingleton<IDownloadService, HubSpotDownloadService>();
            builder.Services.AddSingleton<ICurrentApplicationInfoService, MauiCurrentApplicationInfoService>();
            builder.Services.AddSingleton<ILauncher, MauiLauncher>();
            // A single shared instance lets App's window events reach every subscriber resolved
            // from this container.
            builder.Services.AddSingleton<IAppFocusService, AppFocusService>();
            BlazorLibrary.SetupBuilder(builder);
            return builder.Build();
        }
    }
}
