using System.Collections.Generic;

namespace Valdevel.CydaZo.HubSpot.Dto;

/// <summary>
/// Represents a paginated collection of downloaded items, including metadata about the results, paging information,
/// and the type of operation.
/// </summary>
/// <remarks>Use this type to manage and navigate large sets of download results efficiently, especially when
/// dealing with APIs that support paging and type classification. All properties are immutable after construction,
/// ensuring thread safety and data integrity.</remarks>
/// <param name="Results">The list of download items returned for the current page. Cannot be null.</param>
/// <param name="Total">The total number of items available across all pages, if known; otherwise, null.</param>
/// <param name="Type">A string indicating the type or category of the returned results. Cannot be null or empty.</param>
/// <param name="Paging">Paging information that describes the current page and available navigation options. Cannot be null.</param>
public record DownloadsDto(
    List<DownloadDto> Results,
    int? Total,
    string Type,
    PagingDto Paging);
