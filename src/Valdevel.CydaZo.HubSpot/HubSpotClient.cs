using Valdevel.CydaZo.HubSpot.Dto;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;

namespace Valdevel.CydaZo.HubSpot
{
    /// <summary>
    /// Wraps the content API; every getter returns null instead of throwing, so callers treat a
    /// failed request and an empty body alike.
    /// </summary>
    public class HubSpotClient : IHubSpotClient
    {
        /// <summary>
        /// The HttpClient is supplied by the caller, which owns its lifetime; this class never
        /// disposes it.
        /// </summary>
        private HttpClient _http;

        public HubSpotClient(HttpClient http)
        {
            _http = http;
        }

        /// <summary>
        /// Get from api blog content
        /// </summary>
        /// <returns>object of blog contents by Json </returns>
        public async Task<BlogPostsDto?> GetBlogPosts()
        {
            try
            {
                // Path starts with a slash, so it replaces any path segment in the HttpClient base
                // address.
                using var response = await _http.GetAsync("/blogs/");
                // A non-success status throws here and is turned into null by the catch below.
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadFromJsonAsync<BlogPostsDto>(JsonSerializerOptions);
            }
            catch
            {
                // Network, status and JSON errors all collapse to null; the cause is not kept.
                return null;
            }
        }

        /// <summary>
        /// Get from api download content
        /// </summary>
        /// <returns>object downloaded contents by Json </returns>
        public async Task<DownloadsDto?> GetDownloads()
        {
            try
            {
                using var response = await _http.GetAsync("/downloads/");
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadFromJsonAsync<DownloadsDto>(JsonSerializerOptions);
            }
            catch
            {
                // Null here makes the article service fall back to an empty release list.
                return null;
            }
        }

        /// <summary>
        /// Get from api distributors
        /// </summary>
        /// <returns>object of distributors contents by Json </returns>
        public async Task<DistributorsDto?> GetDistributors()
        {
            try
            {
                // Manage response
                using var response = await _http.GetAsync("/distributors/");
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadFromJsonAsync<DistributorsDto>(JsonSerializerOptions);
            }
            catch
            {
                return null;
            }
        }

        // Define default property
        private static readonly JsonSerializerOptions JsonSerializerOptions = new()
        {
            PropertyNameCaseInsensitive = true
        };
    }
}
