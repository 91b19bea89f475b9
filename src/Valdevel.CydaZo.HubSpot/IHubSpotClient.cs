/*
 * Declares three asynchronous parameterless fetches, each resolving to one collection DTO.
 */
using Valdevel.CydaZo.HubSpot.Dto;

namespace Valdevel.CydaZo.HubSpot;

public interface IHubSpotClient
{
    Task<BlogPostsDto> GetBlogPosts();
    Task<DownloadsDto> GetDownloads();
    Task<DistributorsDto> GetDistributors();
}
