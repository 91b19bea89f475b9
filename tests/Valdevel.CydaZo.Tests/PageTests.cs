/*
 * Renders the Blazor pages and components with bUnit on the app's real service registrations. Test
 * doubles replace the file system, the content server, the launcher and the focus service. Clicks
 * drive the pages, and the tests check the markup, stored usage, launcher calls, JS interop calls
 * and navigation. Each test gets a new instance, so it starts with a fresh container and an empty
 * MockFileSystem. The Downloads field and the stub's Gate let a test change or hold the server's
 * answers while a page is loading.
 */
using System.IO.Abstractions;
using System.IO.Abstractions.TestingHelpers;
using Bunit;
using Bunit.TestDoubles;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Hosting;
using Valdevel.CydaZo.App;
using Valdevel.CydaZo.Blazor;
using Valdevel.CydaZo.Blazor.Components.Elements;
using Valdevel.CydaZo.Blazor.Components.Pages;
using Valdevel.CydaZo.Core.Applications;
using Valdevel.CydaZo.Core.Articles;
using Valdevel.CydaZo.Core.Downloads;
using Valdevel.CydaZo.Core.Users;
using Valdevel.CydaZo.HubSpot;
using Valdevel.CydaZo.HubSpot.Services;

namespace Valdevel.CydaZo.Tests;

/// <summary>
/// The pages on the services that BlazorLibrary.SetupBuilder registers, on a mock file system,
/// with the content-server client on a test handler and a launcher that records.
/// </summary>
public class PageTests : BunitContext
{
    private const string NorCloudUrl = "https://norcloud.example";

    /// <summary>
    /// Registered as IFileSystem below, so services that resolve IFileSystem read and write here.
    /// </summary>
    private readonly MockFileSystem FileSystem = new();
    private readonly RecordingLauncher Launcher = new();
    /// <summary>
    /// The stub reads this through the closure below on each /downloads/ request, so a test can
    /// change the server's answer partway through.
    /// </summary>
    private string Downloads = TestContent.Downloads;
    private readonly StubHandler ContentServer;

    public PageTests()
    {
        var builder = MauiApp.CreateBuilder(useDefaults: false);
        BlazorLibrary.SetupBuilder(builder);
        // Copies every registration from SetupBuilder into the bUnit container. The registrations
        // added afterwards win when a single service is resolved, because the last registration of
        // a type is the one returned.
        foreach (var service in builder.Services)
        {
            Services.Add(service);
        }

        ContentServer = StubHandler.ContentServer(() => Downloads);
        var client = new HubSpotClient(TestContent.Client(ContentServer));
        Services.AddSingleton<IFileSystem>(FileSystem);
        Services.AddSingleton<ICurrentApplicationInfoService, CurrentApplicationInfoService>();
        Services.AddSingleton<IDownloadService>(new HubSpotDownloadService(client));
        Services.AddSingleton<IArticleService>(new HubSpotArticleService(client));
        Services.AddSingleton<ILauncher>(Launcher);
        Services.AddSingleton<IAppFocusService, AppFocusService>();
        // Loose mode returns default results for JS calls nobody set up, while still recording the
        // invocations that tests inspect.
        JSInterop.Mode = JSRuntimeMode.Loose;
        // The culture is process-wide; the settings test changes it.
        new UiCultureService().Apply(UiCultureService.DefaultCultureName);
    }

    private static Application NorCloud => new() { DisplayName = "NorCloud", Path = NorCloudUrl };

    private Task<ApplicationUsage> UsageOf(Application application)
        => Services.GetRequiredService<IApplicationUsageRepository>().Get(application);

    [Fact]
    public async Task ApplicationsPageListsLaunchesAndTogglesFavorites()
    {
        var page = Render<ApplicationsPage>();
        page.WaitForAssertion(() => Assert.Equal(2, page.FindAll(".application-card").Count));
        Assert.Equal(["CydaZo", "NorCloud"], page.FindAll("h4").Select(heading => heading.TextContent));

        // The launch button's title is the URL. Launching a URL goes through OpenUrlAsync and
        // stamps LastOpened.
        await page.Find($"button[title='{NorCloudUrl}']").ClickAsync(new());

        Assert.Equal([$"url {NorCloudUrl}"], Launcher.Calls);
        Assert.True((await UsageOf(NorCloud)).LastOpened > DateTime.Now.AddMinutes(-1));
        // Launching does not reorder the cards on this page.
        Assert.Equal(["CydaZo", "NorCloud"], page.FindAll("h4").Select(heading => heading.TextContent));

        // Index 1 is NorCloud's show-on-home button, since the cards appear as CydaZo, then
        // NorCloud.
        await page.FindAll($"button[title='{Text.ApplicationShowOnHome}']")[1].ClickAsync(new());

        Assert.True((await UsageOf(NorCloud)).IsFavorite);
        page.WaitForAssertion(() => Assert.Single(page.FindAll($"button[title='{Text.ApplicationHideFromHome}']")));
    }

    [Fact]
    public async Task ApplicationsPageReloadsDownloadsWhenTheWindowRegainsFocus()
    {
        var page = Render<ApplicationsPage>();
        page.WaitForAssertion(() => Assert.Equal(2, page.FindAll(".application-card").Count));
        Assert.DoesNotContain(Text.ApplicationUpdate, page.Markup);
        var focus = Services.GetRequiredService<IAppFocusService>();
        var first = new TaskCompletionSource();
        var second = new TaskCompletionSource();

        // Two reloads overlap: each waits at its own gate while fetching the downloads.
        ContentServer.Gate = first.Task;
        // The test relies on each RaiseFocused starting a request that reaches the handler and
        // reads the current Gate before the gate is swapped. That way the two reloads wait at
        // different gates.
        focus.RaiseFocused();
        ContentServer.Gate = second.Task;
        focus.RaiseFocused();
        // The stub builds its response only after the gate opens, so the first reload sees version
        // 999.0 and the page offers an update.
        Downloads = TestContent.Downloads.Replace("1.2.0", "999.0");
        first.SetResult();
        page.WaitForAssertion(() => Assert.Contains(Text.ApplicationUpdate, page.Markup));
        await page.Find($"button:contains('{Text.ApplicationUpdate}')").ClickAsync(new());
        // The second reload finishes last with 998.0. The final check expects only its version, so
        // the page ends on the data of the latest reload.
        Downloads = TestContent.Downloads.Replace("1.2.0", "998.0");
        second.SetResult();

        page.WaitForAssertion(() => Assert.Equal(["CydaZo 998.0"], page.FindAll("button[title^='CydaZo ']").Select(button => button.GetAttribute("title"))));
    }

    [Fact]
    public async Task ApplicationsPageShowsUninstallInstructionsAndOpensTheAppSettings()
    {
        var page = Render<ApplicationsPage>();
        page.WaitForAssertion(() => Assert.Equal(2, page.FindAll(".application-card").Count));

        await page.Find("button[title='More actions']").ClickAsync(new());
        await page.Find($"button:contains('{Text.ApplicationUninstall}')").ClickAsync(new());

        // The uninstall instructions open in a dialog through modalInterop, called exactly once.
        Assert.Single(JSInterop.Invocations["modalInterop.showModal"]);
        Assert.Contains(string.Format(Text.UninstallSearchFor, "CydaZo"), page.Find("dialog b").TextContent);
        await page.Find($"button:contains('{Text.OpenAppSettings}')").ClickAsync(new());
        // "Open settings" goes to the Windows apps settings through the launcher's URL call.
        Assert.Equal(["url ms-settings:appsfeatures"], Launcher.Calls);
        await page.Find($"button:contains('{Text.Ok}')").ClickAsync(new());
        Assert.Single(JSInterop.Invocations["modalInterop.close"]);
    }

    [Fact]
    public async Task HomeShowsFavoritesAndRecordsLaunches()
    {
        // Marking NorCloud as a favorite before rendering makes it the only card on Home.
        await Services.GetRequiredService<IApplicationUsageRepository>().Update(NorCloud, new ApplicationUsage { IsFavorite = true });

        var page = Render<HomePage>();
        page.WaitForAssertion(() => Assert.Equal("NorCloud", page.Find(".application-launch").TextContent.Trim()));
        Assert.Single(page.FindAll(".application-card"));

        await page.Find(".application-launch").ClickAsync(new());

        Assert.Equal([$"url {NorCloudUrl}"], Launcher.Calls);
        // Launching from Home also records usage, so LastOpened is no longer the default.
        Assert.NotEqual(default, (await UsageOf(NorCloud)).LastOpened);
    }

    [Fact]
    public async Task NewsFiltersArticlesByCategory()
    {
        var page = Render<NewsPage>();
        page.WaitForAssertion(() => Assert.Equal(2, page.FindAll(".article-card").Count));
        // The release note comes first, matching the article service's newest-first order.
        Assert.Equal([Text.ArticleCategoryReleaseNote, Text.ArticleCategoryArticle], page.FindAll(".article-category").Select(label => label.TextContent));

        await page.Find($"button:contains('{Text.ArticleCategoryReleaseNotes}')").ClickAsync(new());
        Assert.Equal("CydaZo 1.2.0 notes", page.Find(".article-title").TextContent.Trim());

        // A second click on the active filter clears it, and both articles come back.
        await page.Find($"button:contains('{Text.ArticleCategoryReleaseNotes}')").ClickAsync(new());
        Assert.Equal(2, page.FindAll(".article-card").Count);
    }

    [Fact]
    public async Task SettingsStoresTheChosenLanguageAndReloads()
    {
        var page = Render<SettingsPage>();

        // Choosing a language stores its culture name and applies it at once, since Text now
        // returns Norwegian. It then reloads with a single forced navigation. The constructor
        // resets the culture for later tests.
        await page.Find("button:contains('Norsk bokmål')").ClickAsync(new());

        Assert.Equal(UiCultureService.BokmalCultureName, (await Services.GetRequiredService<IUserSettingsRepository>().Get()).Culture);
        Assert.Equal("Hjem", Text.NavHome);
        Assert.True(Assert.Single(Services.GetRequiredService<BunitNavigationManager>().History).Options.ForceLoad);
    }

    [Fact]
    public async Task FileDownloadSavesOpensAndOffersARetryAfterAFailure()
    {
        // A real HttpFileDownloader on the stub and the shared MockFileSystem. The component
        // receives it and the launcher as parameters rather than from the container.
        var downloader = new HttpFileDownloader(TestContent.Client(StubHandler.ContentServer()), FileSystem);
        var completed = false;
        var download = Render<FileDownload>(parameters => parameters
            .Add(p => p.FileDownloader, downloader)
            .Add(p => p.Launcher, Launcher)
            .Add(p => p.DownloadUrl, "http://content.test/files/cydazo-1.2.0.msi")
            .Add(p => p.OnComplete, () => completed = true));

        await download.Find($"button:contains('{Text.Download}')").ClickAsync(new());

        var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads", "cydazo-1.2.0.msi");
        Assert.Contains(string.Format(Text.DownloadedTo, path), download.Markup);
        Assert.Equal(TestContent.FileBytes, FileSystem.File.ReadAllBytes(path));
        // Open hands the saved path to OpenFileAsync, and OK then invokes OnComplete.
        await download.Find($"button:contains('{Text.ApplicationOpen}')").ClickAsync(new());
        Assert.Equal([$"file {path}"], Launcher.Calls);
        await download.Find($"button:contains('{Text.Ok}')").ClickAsync(new());
        Assert.True(completed);

        var failing = Render<FileDownload>(parameters => parameters
            .Add(p => p.FileDownloader, new HttpFileDownloader(TestContent.Client(StubHandler.Failing()), FileSystem))
            .Add(p => p.Launcher, Launcher)
            .Add(p => p.DownloadUrl, "http://content.test/files/a.msi"));

        // The failing component's first button is Download. After the 500 it shows the failure
        // text and offers Download again as the retry.
        await failing.Find("button").ClickAsync(new());

        Assert.Contains(Text.DownloadFailed, failing.Markup);
        Assert.Equal(Text.Download, failing.Find("button").TextContent);
    }

    [Fact]
    public async Task EnumSelectSelectsAndDeselects()
    {
        var chosen = new List<LaunchMode?>();
        var select = Render<EnumSelect<LaunchMode>>(parameters => parameters
            .Add(p => p.SelectedValue, null)
            .Add(p => p.SelectedValueChanged, value => chosen.Add(value)));

        // Index 1 is the Url button and index 0 the Exe button, as the reported values show.
        await select.FindAll("button")[1].ClickAsync(new());
        Assert.Equal("g-selected", select.FindAll("button")[1].ClassName);
        // Clicking the selected button again deselects it and reports null.
        await select.FindAll("button")[1].ClickAsync(new());

        var fixedSelect = Render<EnumSelect<LaunchMode>>(parameters => parameters
            .Add(p => p.SelectedValue, LaunchMode.Exe)
            .Add(p => p.AllowDeselect, false)
            .Add(p => p.SelectedValueChanged, value => chosen.Add(value)));
        // With AllowDeselect false, clicking the already selected Exe reports Exe again rather
        // than null.
        await fixedSelect.FindAll("button")[0].ClickAsync(new());

        Assert.Equal([LaunchMode.Url, null, LaunchMode.Exe], chosen);
    }

    [Fact]
    public async Task EnumMultiSelectTogglesWithoutChangingTheParentsSet()
    {
        var parentSet = new HashSet<LaunchMode>();
        var reported = new List<HashSet<LaunchMode>>();
        var select = Render<EnumMultiSelect<LaunchMode>>(parameters => parameters
            .Add(p => p.SelectedValues, parentSet)
            .Add(p => p.SelectedValuesChanged, values => reported.Add(values)));

        // Two clicks on Url report {Url} and then an empty set. The parent's set stays empty, so
        // the component hands out new sets instead of changing the one passed in.
        await select.FindAll("button")[1].ClickAsync(new());
        await select.FindAll("button")[1].ClickAsync(new());

        Assert.Equal([[LaunchMode.Url], []], reported);
        Assert.Empty(parentSet);
    }
}
