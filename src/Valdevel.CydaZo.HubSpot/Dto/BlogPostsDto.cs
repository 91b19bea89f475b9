/*
 * A page of blog post results with optional total and paging.
 */
namespace Valdevel.CydaZo.HubSpot.Dto;

public record BlogPostsDto(
    List<BlogPostDto> Results,
    int? Total,
    PagingDto? Paging);
