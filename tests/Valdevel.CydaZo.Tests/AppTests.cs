/*
 * Checks that the MAUI app's container resolves every service the pages inject, that MainPage
 * hosts Routes, that a stored culture is normalized and written back, and that the launcher sets
 * the working directory of what it runs. The culture test uses an in-memory file system; the
 * launcher test writes real shell scripts to a temporary folder and polls for their output.
 */
using System.IO.Abstractions.TestingHelpers;
using System.Net.Http;
using System.Runtime.Versioning;
using Microsoft.AspNetCore.Components.WebView.Maui;
using Microsoft.Extensions.DependencyInjection;
using Valdevel.CydaZo.App;
using Valdevel.CydaZo.Blazor;
using Valdevel.CydaZo.Blazor.Components;
using Valdevel.CydaZo.Core.Applications;
using Valdevel.CydaZo.Core.Articles;
using Valdevel.CydaZo.Core.Downloads;
using Valdevel.CydaZo.Core.Users;
using Valdevel.CydaZo.HubSpot;
using Valdevel.CydaZo.HubSpot.Services;

namespace Valdevel.CydaZo.Tests;

public class AppTests
{
    [Fact]
    public void TheMauiAppResolvesWhatThePagesInject()
    {
        var services = MauiProgram.CreateMauiApp().Services;

        // A typed client's HttpClient is the named client called after its interface, so creating
        // it by nameof(IHubSpotClient) reads the base address the app configured.
        Assert.Equal(new Uri("https://content.valdevel.example"),
            services.GetRequiredService<IHttpClientFactory>().CreateClient(nameof(IHubSpotClient)).BaseAddress);
        Assert.IsType<HubSpotClient>(services.GetRequiredService<IHubSpotClient>());
        Assert.IsType<HubSpotArticleService>(services.GetRequiredService<IArticleService>());
        Assert.IsType<HubSpotDownloadService>(services.GetRequiredService<IDownloadService>());
        Assert.IsType<MauiLauncher>(services.GetRequiredService<ILauncher>());
        // Two resolutions returning the same instance show that the focus service is a singleton,
        // which the pages and host need in order to share one set of events.
        Assert.Same(services.GetRequiredService<IAppFocusService>(), services.GetRequiredService<IAppFocusService>());
        // Exactly the four providers SetupBuilder registers; any further provider registration
        // changes this count.
        Assert.Equal(4, services.GetServices<IApplicationProvider>().Count());
        Assert.NotNull(services.GetRequiredService<IApplicationService>());
        Assert.NotNull(services.GetRequiredService<IApplicationRuntimeService>());
        Assert.NotNull(services.GetRequiredService<IApplicationUsageRepository>());
        Assert.NotNull(services.GetRequiredService<IUserSettingsRepository>());
        Assert.IsType<HttpFileDownloader>(services.GetRequiredService<IFileDownloader>());
        Assert.NotNull(services.GetRequiredService<UiCultureService>());
    }

    [Fact]
    public void MainPageHostsRoutesAtApp()
    {
        var webView = Assert.IsType<BlazorWebView>(new MainPage().Content);

        var root = Assert.Single(webView.RootComponents);
        // A tuple compares the host page, selector and component type in one assertion.
        Assert.Equal(("wwwroot/index.html", "#app", typeof(Routes)), (webView.HostPage, root.Selector, root.ComponentType));
    }

    /// <summary>
    /// " NO " is trimmed and mapped to nb-NO, whose home text is Hjem; the unknown "xx" falls back
    /// to en-US. Either way, the applied name replaces the stored one.
    /// </summary>
    [Theory]
    [InlineData(" NO ", "nb-NO", "Hjem")]
    [InlineData("xx", "en-US", "Home")]
    public async Task TheStoredCultureIsAppliedAndWrittenBackNormalized(string stored, string applied, string home)
    {
        var repository = new UserSettingsJsonRepository(new MockFileSystem(), "/data/settings.json");
        await repository.Update(new UserSettings { Culture = stored });

        // InitializeAsync reads the stored value, applies the culture and returns the applied
        // name; the asserts below then check the file and Text.NavHome.
        Assert.Equal(applied, await new UiCultureService().InitializeAsync(repository));

        Assert.Equal(applied, (await repository.Get()).Culture);
        Assert.Equal(home, Text.NavHome);
    }

    /// <summary>
    /// Uses sh scripts and Unix file modes. run.exe is expected to run with its own folder as
    /// working directory; run.sh with the test process's current directory.
    /// </summary>
    [Theory]
    [InlineData("run.exe", true)]
    [InlineData("run.sh", false)]
    [UnsupportedOSPlatform("windows")]
    public async Task RunExecutableStartsExeFilesInTheirFolderAndOthersThroughTheShell(string name, bool inItsFolder)
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        var script = Path.Combine(folder, name);
        var output = Path.Combine(folder, "out.txt");
        // The script prints its working directory and arguments to a temporary file and then
        // renames it, so the polling below never sees a half-written output.
        File.WriteAllText(script, $"#!/bin/sh\necho \"$(pwd -P) $*\" > \"{output}.tmp\" && mv \"{output}.tmp\" \"{output}\"\n");
        File.SetUnixFileMode(script, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);

        await new MauiLauncher().RunExecutableAsync(script, "first second");

        // The launch returns before the script finishes, so this polls up to 100 times at 100 ms,
        // about ten seconds.
        for (var wait = 0; wait < 100 && !File.Exists(output); wait++)
        {
            await Task.Delay(100);
        }
        // The expected line is the working directory, then the two arguments separated by spaces.
        var workingDirectory = inItsFolder ? folder : Environment.CurrentDirectory;
        Assert.Equal($"{workingDirectory} first second", File.ReadAllText(output).TrimEnd());
        Directory.Delete(folder, true);
    }
}
