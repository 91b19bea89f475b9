/*
 * Converts blog posts fetched through the HubSpot client into Article objects and keeps them in an
 * in-memory list, so the client is called again only while that list is empty. Each post's summary
 * comes from the HTML or value of its teaser widget body, and falls back to the post summary.
 */
using Valdevel.CydaZo.Core.Articles;
using Valdevel.CydaZo.HubSpot;
using Valdevel.CydaZo.HubSpot.Dto;
using Valdevel.CydaZo.HubSpot.Services;
using System.Text.Json;

namespace Valdevel.CydaZo.HubSpot.Services;

public class HubSpotBlogService : IArticleService
{
    private IHubSpotClient _client;
    /// <summary>
    /// An empty list means no articles are loaded yet, so the next call fetches again.
    /// </summary>
    private List<Article> CachedArticles;

    public HubSpotBlogService(IHubSpotClient client)
    {
        _client = client;
        CachedArticles = [];
    }

    public async Task<List<Article>> GetArticles()
    {
        if (CachedArticles.Count > 0)            
        {
            // A new list is returned so callers adding or removing items cannot change the cache.
            return CachedArticles.ToList();
        }

        var postsData = await _client.GetBlogPosts();
        if (postsData == null)
        {
            // The cache stays empty, so the next call retries the client.
            return [];
        }

        var articles = postsData.Results
            .Select(p => new Article
            {
                Title = p.Name ?? string.Empty,
                Category = ArticleCategory.Guide, // Assume that all HubSpot blog posts are guides
                Author = string.Empty, // Author not available in HubSpot data model
                Created = p.Created ?? DateTime.MinValue,
                Summary = GetIntroduction(p),
                Url = p.Url,
                ImageUrl = p.FeaturedImage
            })
            .ToList();

        // The list is stored as a copy and returned as a second copy, so the caller and the cache
        // never share a list.
        CachedArticles = [.. articles];
        return [.. CachedArticles];
    }

    /// <summary>
    /// Each level (widgets, teaser, body) must be a JSON object, or the method falls back to
    /// PostSummary.
    /// </summary>
    private static string GetIntroduction(BlogPostDto post)
    {
        // Example structure:
        // "widgets": {
        //   "teaser": {
        //     "body": {
        //       "value": "<p>Introduction text</p>"
        //     }
        //   }
        // }
        if (post.Widgets is JsonElement widgetsEl &&
            widgetsEl.ValueKind == JsonValueKind.Object &&
            widgetsEl.TryGetProperty("teaser", out var teaserEl) &&
            teaserEl.ValueKind == JsonValueKind.Object &&
            teaserEl.TryGetProperty("body", out var bodyEl) &&
            bodyEl.ValueKind == JsonValueKind.Object)
        {
            // "html" wins over "value", and empty or whitespace-only strings are skipped.
            if (bodyEl.TryGetProperty("html", out var htmlEl) && htmlEl.ValueKind == JsonValueKind.String && !string.IsNullOrWhiteSpace(htmlEl.GetString()))
            {
                return htmlEl.GetString()!;
            }
            if (bodyEl.TryGetProperty("value", out var valueEl) && valueEl.ValueKind == JsonValueKind.String && !string.IsNullOrWhiteSpace(valueEl.GetString()))
            {
                return valueEl.GetString()!;
            }
        }
        return post.PostSummary ?? string.Empty;
    }
}
