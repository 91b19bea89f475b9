using Valdevel.CydaZo.Core.Articles;
using Valdevel.CydaZo.HubSpot;

namespace Valdevel.CydaZo.HubSpot.Services
{
    /// <summary>
    /// Service that combine blog and download releases to get one list of all articles.
    /// </summary>
    public class HubSpotArticleService : IArticleService
    {
        private IHubSpotClient _client;

        // List of concatenated articles and download releases
        private List<Article> CachedArticles;

        /// <summary>
        /// The cache lives as long as this instance, so its lifetime decides how long results stay
        /// stale.
        /// </summary>
        public HubSpotArticleService(IHubSpotClient client)
        {
            _client = client;
            CachedArticles = new List<Article>();
        }

        /// <inheritdoc/>
        public async Task<List<Article>> GetArticles()
        {
            // If the service has already got the articles
            if (CachedArticles.Count > 0) return CachedArticles.ToList();

            // Get articles and download in parallel.
            var articlePosts = new HubSpotBlogService(_client).GetArticles();
            // Started before the first await so both requests run at the same time.
            var downloadPosts = _client.GetDownloads();
            // Both tasks are awaited again below; that only reads their finished results.
            await Task.WhenAll([articlePosts, downloadPosts]);

            // Get articles
            var articlesList = await articlePosts;

            // Get download releases
            var releases = (await downloadPosts)?.Results
                .Where(d => d.Values.DownloadCategory?.Name.Contains("release", StringComparison.OrdinalIgnoreCase) == true)
                .ToList() ?? [];

            // Create article from downloaded
            var releaseArticles = releases.Select(p => new Article
            {
                Title = p.Values.DownloadTitle ?? string.Empty,
                Category = ArticleCategory.News,
                Author = p.Values.Name ?? string.Empty,
                Summary = p.Values.ExtraInfo ?? string.Empty,
                Created = DateTimeOffset.FromUnixTimeMilliseconds(p.Values.Date ?? 0).UtcDateTime,
                Url = p.Values.File?.Url
            });

            // Merge articles and download (order by created descending)
            CachedArticles = articlesList
                .Concat(releaseArticles)
                .Where(a => !Uri.TryCreate(a.Url, UriKind.Absolute, out var uri) || !string.Equals(uri.Host, "distributor.valdevel.example", StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(a => a.Created)
                .ToList();

            // Return the articles and save in cache
            return CachedArticles.ToList();
        }
    }
}
