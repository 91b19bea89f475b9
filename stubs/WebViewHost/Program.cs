// Stand-in for the MAUI window and its BlazorWebView, which have no platform on this machine. It
// does the host's part and no more: registers what MauiProgram registers for its host (the
// content-server client on Server:BaseUrl, the article and download services, AppFocusService,
// the core's CurrentApplicationInfoService in place of the MAUI one, and HostLauncher), calls
// BlazorLibrary.SetupBuilder, serves the app's wwwroot, renders Routes with interactive server
// rendering on 127.0.0.1, and raises the focus events when the browser window gains or loses
// focus, as App.CreateWindow does for the MAUI window.
using System.Reflection;
using Microsoft.Extensions.FileProviders;
using Valdevel.CydaZo.App;
using Valdevel.CydaZo.Blazor;
using Valdevel.CydaZo.Blazor.Components;
using Valdevel.CydaZo.Core.Applications;
using Valdevel.CydaZo.Core.Articles;
using Valdevel.CydaZo.Core.Downloads;
using Valdevel.CydaZo.HubSpot;
using Valdevel.CydaZo.HubSpot.Services;
using Valdevel.CydaZo.WebViewHost;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();

builder.Services.AddHttpClient<IHubSpotClient, HubSpotClient>(client =>
    client.BaseAddress = new Uri(builder.Configuration["Server:BaseUrl"]
        ?? throw new InvalidOperationException("Server:BaseUrl is not configured")));
builder.Services.AddSingleton<IArticleService, HubSpotArticleService>();
builder.Services.AddSingleton<IDownloadService, HubSpotDownloadService>();
builder.Services.AddSingleton<ICurrentApplicationInfoService, CurrentApplicationInfoService>();
builder.Services.AddSingleton<ILauncher, HostLauncher>();
builder.Services.AddSingleton<IAppFocusService, AppFocusService>();
BlazorLibrary.SetupBuilder(builder);

var app = builder.Build();
var appWwwRoot = typeof(HostLauncher).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "AppWwwRoot").Value!;
app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(Path.GetFullPath(appWwwRoot)) });
app.UseStaticFiles();
app.UseAntiforgery();

app.MapPost("/focus", (IAppFocusService focusService) => focusService.RaiseFocused());
app.MapPost("/blur", (IAppFocusService focusService) => focusService.RaiseUnfocused());
app.MapRazorComponents<HostPage>()
    .AddInteractiveServerRenderMode()
    .AddAdditionalAssemblies(typeof(Routes).Assembly);

app.Run();
