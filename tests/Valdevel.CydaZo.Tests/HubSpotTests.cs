/*
 * Tests the HubSpot adapters against StubHandler: download parsing and title splitting, the merged
 * article feed, blog intros taken from widgets, distributor reading, and the fall-back to empty
 * results when the server answers with an error.
 */
using Valdevel.CydaZo.Core.Articles;
using Valdevel.CydaZo.HubSpot;
using Valdevel.CydaZo.HubSpot.Services;

namespace Valdevel.CydaZo.Tests;

public class HubSpotTests
{
    /// <summary>
    /// Each client wraps TestContent.Client, so its relative requests reach the stub at the test
    /// base address.
    /// </summary>
    private static HubSpotClient Client(HttpMessageHandler handler) => new(TestContent.Client(handler));

    [Fact]
    public async Task DownloadsCarryNameAndVersionFromTheTitle()
    {
        var downloads = await new HubSpotDownloadService(Client(StubHandler.ContentServer())).GetDownloads();

        var installer = downloads[0];
        Assert.Equal(("CydaZo", "1.2.0", "cydazo", "software", "http://content.test/files/cydazo-1.2.0.msi"),
            (installer.Name, installer.Version, installer.ProductName, installer.Category, installer.Url));
        // The notes title has no dash and no "version" word, so nothing is split off and the
        // version stays empty, even though the title contains a number.
        Assert.Equal(("CydaZo 1.2.0 notes", "", "release_notes"), (downloads[1].Name, downloads[1].Version, downloads[1].Category));
    }

    /// <summary>
    /// The cases: a hyphen, an en dash or the word "version" in any case separates name from
    /// version. Surrounding spaces are trimmed, and null gives the name "Unknown".
    /// </summary>
    [Theory]
    [InlineData("Tool - version 2.1", "Tool", "2.1")]
    [InlineData("Tool – 2.1.0-beta", "Tool", "2.1.0-beta")]
    [InlineData("Tool Version 3", "Tool", "3")]
    [InlineData(" Tool ", "Tool", "")]
    [InlineData(null, "Unknown", "")]
    public void SplitTitleAndVersion(string? title, string name, string version)
        => Assert.Equal((name, version), HubSpotDownloadService.SplitTitleAndVersion(title));

    [Fact]
    public async Task ArticlesMergePostsAndReleasesNewestFirstWithoutDistributorLinks()
    {
        var articles = await new HubSpotArticleService(Client(StubHandler.ContentServer())).GetArticles();

        // The Distributors post, whose URL is on the distributor site, is left out. The software
        // download is not an article, so only the release-note download joins the blog post.
        Assert.Equal(["CydaZo 1.2.0 notes", "Guide"], articles.Select(article => article.Title));
        var release = articles[0];
        Assert.Equal((ArticleCategory.ReleaseNote, "Valdevel", "notes", new DateTime(2026, 11, 20, 8, 0, 0)),
            (release.Category, release.Author, release.Summary, release.Created));
        Assert.Equal(ArticleCategory.Article, articles[1].Category);
    }

    [Theory]
    [InlineData("""{"teaser":{"body":{"html":"<p>html</p>","value":"value"}}}""", "<p>html</p>")]
    [InlineData("""{"teaser":{"body":{"html":" ","value":"value"}}}""", "value")]
    [InlineData("""{"teaser":{"body":{}}}""", "summary")]
    public async Task BlogIntroComesFromTheTeaserWidgetThenTheSummary(string widgets, string intro)
    {
        // Each case changes only the teaser widget. Non-blank html wins, blank html falls back to
        // value, and an empty body falls back to postSummary.
        var handler = new StubHandler(_ => new HttpResponseMessage
        {
            Content = new StringContent($$"""{"results":[{"name":"Post","postSummary":"summary","widgets":{{widgets}}}]}""")
        });

        var articles = await new HubSpotBlogService(Client(handler)).GetArticles();

        Assert.Equal(intro, Assert.Single(articles).Summary);
    }

    [Fact]
    public async Task DistributorsAreRead()
    {
        var distributors = await Client(StubHandler.ContentServer()).GetDistributors();

        Assert.Equal(["Fjord", "Nordlys"], distributors!.Results.Select(distributor => distributor.Values.Name));
    }

    [Fact]
    public async Task AFailedRequestGivesEmptyLists()
    {
        var client = Client(StubHandler.Failing());

        // On failure these calls swallow the error: the services give empty lists and
        // GetDistributors gives null.
        Assert.Empty(await new HubSpotDownloadService(client).GetDownloads());
        Assert.Empty(await new HubSpotArticleService(client).GetArticles());
        Assert.Null(await client.GetDistributors());
    }
}
