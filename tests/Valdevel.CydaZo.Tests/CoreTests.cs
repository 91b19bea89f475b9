/*
 * Unit tests for the core layer: the ordering and version extensions on Application, the JSON
 * usage repository on an in-memory MockFileSystem, the HTTP file downloader behind a stub handler,
 * and ApplicationRuntimeService's process check. Fixtures come from TestContent and StubHandler,
 * so only the runtime test looks at real state, namely the live processes.
 */
using System.IO.Abstractions.TestingHelpers;
using System.Net;
using Valdevel.CydaZo.Core.Applications;
using Valdevel.CydaZo.Core.Downloads;

namespace Valdevel.CydaZo.Tests;

public class ApplicationOrderingTests
{
    /// <summary>
    /// Shared instances: the usage dictionary is keyed on these objects, and the PreserveOrder test
    /// passes them as the order already shown.
    /// </summary>
    private static readonly Application A = new() { DisplayName = "A" };
    private static readonly Application B = new() { DisplayName = "B" };
    private static readonly Application C = new() { DisplayName = "C" };

    [Fact]
    public void FavoritesComeFirstThenMostRecentlyOpened()
    {
        // B and C are favorites and C was opened later, so the expected order is C, then B, then
        // the non-favorite A, even though A was opened most recently.
        var usage = new Dictionary<Application, ApplicationUsage>
        {
            [A] = new() { LastOpened = new DateTime(2026, 1, 3) },
            [B] = new() { LastOpened = new DateTime(2026, 1, 1), IsFavorite = true },
            [C] = new() { LastOpened = new DateTime(2026, 1, 2), IsFavorite = true },
        };

        Assert.Equal([C, B, A], new[] { A, B, C }.OrderByFavoriteAndLastOpened(usage));
    }

    [Fact]
    public void PreserveOrderKeepsTheShownOrderAndPutsNewOnesLast()
    {
        // New instances with the same content as A, C and B, as after a reload. PreserveOrder puts
        // them in the shown order B, A and appends C, which had no place in it.
        var reloaded = new[] { new Application { DisplayName = "A" }, new Application { DisplayName = "C" }, new Application { DisplayName = "B" } };

        var ordered = reloaded.PreserveOrder([B, A]);

        Assert.Equal(["B", "A", "C"], ordered.Select(application => application.DisplayName));
    }
}

public class ApplicationVersionTests
{
    private static Download Version(string version) => new() { Name = "CydaZo", Version = version };

    [Fact]
    public void NewestDownloadIsTheHighestVersionAboveTheInstalledOne()
    {
        var installed = new Application { DisplayName = "CydaZo", Version = "1.1.0" };
        // 1.10.0 must win over 1.2.0, so version parts compare as numbers. A plain string
        // comparison would rank "1.2.0" higher. Entries such as "none" sit in the list without
        // breaking the lookup.
        var downloads = new[] { Version("1.0.0"), Version("1.10.0"), Version("v1.2.0-beta"), Version("none") };

        Assert.Equal("1.10.0", installed.GetNewestDownload(downloads)?.Version);
        // Nothing here is newer than 1.1.0, so no download is offered. An installed version that
        // doesn't parse, such as "Latest", also gives null.
        Assert.Null(installed.GetNewestDownload([Version("1.1.0"), Version("1.0.9")]));
        Assert.Null(new Application { DisplayName = "NorCloud", Version = "Latest" }.GetNewestDownload(downloads));
    }

    [Fact]
    public void OtherVersionsAreEveryVersionButTheInstalledOne()
    {
        var installed = new Application { DisplayName = "CydaZo", Version = "1.1.0-RC" };

        // The installed "1.1.0-RC" excludes "1.1.0-rc", so matching the installed version ignores
        // case.
        var others = installed.OtherVersionDownloads([Version("1.0.0"), Version("1.1.0-rc"), Version("1.2.0")]);

        Assert.Equal(["1.0.0", "1.2.0"], others.Select(download => download.Version));
    }
}

public class ApplicationUsageJsonRepositoryTests
{
    private const string FilePath = "/data/CydaZo/usage.json";

    [Fact]
    public async Task UsageIsKeptPerPathAndArgumentsAcrossInstances()
    {
        var fileSystem = new MockFileSystem();
        var plain = new Application { DisplayName = "NorConnect", Path = "/opt/nor/connect" };
        // Same path plus arguments is a separate usage key, so its favorite flag stays false.
        var withArguments = plain with { PathArguments = "--module sales" };

        // Written through one instance and read through a new one, so the value has to come from
        // the file rather than from memory.
        await new ApplicationUsageJsonRepository(fileSystem, FilePath).Update(plain, new ApplicationUsage { IsFavorite = true });
        var repository = new ApplicationUsageJsonRepository(fileSystem, FilePath);

        Assert.True((await repository.Get(plain)).IsFavorite);
        Assert.False((await repository.Get(withArguments)).IsFavorite);
        Assert.Contains("\"/opt/nor/connect\"", fileSystem.File.ReadAllText(FilePath));
    }

    [Fact]
    public async Task ABlankPathStoresNothing()
    {
        var fileSystem = new MockFileSystem();
        var repository = new ApplicationUsageJsonRepository(fileSystem, FilePath);
        var notInstalled = new Application { DisplayName = "NorVirtual", Path = " " };

        // A whitespace-only path counts as blank. The update writes no file, and Get returns a
        // default, non-favorite usage.
        await repository.Update(notInstalled, new ApplicationUsage { IsFavorite = true });

        Assert.False(fileSystem.File.Exists(FilePath));
        Assert.False((await repository.Get(notInstalled)).IsFavorite);
    }
}

public class HttpFileDownloaderTests
{
    private sealed class RecordingProgress : IProgress<double>
    {
        public List<double> Values { get; } = [];

        public void Report(double value) => Values.Add(value);
    }

    [Fact]
    public async Task StreamsIntoDownloadsReportingPercent()
    {
        var fileSystem = new MockFileSystem();
        var progress = new RecordingProgress();
        var downloader = new HttpFileDownloader(TestContent.Client(StubHandler.ContentServer()), fileSystem);

        // The query string is dropped, and the URL's file name is saved under the user profile's
        // Downloads folder.
        var path = await downloader.Download("http://content.test/files/cydazo-1.2.0.msi?v=2", progress);

        Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads", "cydazo-1.2.0.msi"), path);
        Assert.Equal(TestContent.FileBytes, fileSystem.File.ReadAllBytes(path));
        // Progress is reported in percent from 0 to 100, with several reports for the 200,000-byte
        // body, in non-decreasing order.
        Assert.Equal(0, progress.Values[0]);
        Assert.Equal(100, progress.Values[^1]);
        Assert.True(progress.Values.Count > 3);
        Assert.Equal(progress.Values.Order(), progress.Values);
    }

    [Fact]
    public async Task AnHttpErrorThrows()
    {
        var downloader = new HttpFileDownloader(TestContent.Client(StubHandler.Failing()), new MockFileSystem());

        var error = await Assert.ThrowsAsync<HttpRequestException>(() => downloader.Download("http://content.test/files/a.msi", new RecordingProgress()));
        // A 500 answer surfaces as HttpRequestException carrying the status code, whereas the
        // HubSpot services return empty results instead.
        Assert.Equal(HttpStatusCode.InternalServerError, error.StatusCode);
    }
}

public class ApplicationRuntimeServiceTests
{
    [Fact]
    public void AnExecutableRunsOnlyWhereAProcessHasItsFullPath()
    {
        var running = new ApplicationRuntimeService();
        var path = Environment.ProcessPath!;

        Assert.True(running.IsRunning(new Application { DisplayName = "App", Path = path }));
        // The same file name in another folder does not match. With LaunchMode.Url the check
        // reports false even for a path that is running.
        Assert.False(running.IsRunning(new Application { DisplayName = "App", Path = Path.Combine(Path.GetTempPath(), Path.GetFileName(path)) }));
        Assert.False(running.IsRunning(new Application { DisplayName = "App", Path = path, LaunchMode = LaunchMode.Url }));
    }
}
