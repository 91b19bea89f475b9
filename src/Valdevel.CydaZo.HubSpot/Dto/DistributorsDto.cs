using System.Collections.Generic;

namespace Valdevel.CydaZo.HubSpot.Dto;

/// <summary>
/// Represents a collection of distributors, including pagination information and metadata.
/// </summary>
/// <remarks>Use this type to retrieve a paged list of distributors, along with the ability to determine if more
/// results are available for subsequent requests. All properties are immutable after construction. This type is
/// typically used in service responses where paging and total count are required for efficient data retrieval.</remarks>
/// <param name="Results">The list of distributors returned for the current page of results. Cannot be null.</param>
/// <param name="Total">The total number of distributors available across all pages, if known; otherwise, null.</param>
/// <param name="Type">A string indicating the type or category of distributors represented in the results. Cannot be null or empty.</param>
/// <param name="Paging">Pagination information that describes the current page and access to additional results. Cannot be null.</param>
public record DistributorsDto(
    List<DistributorDto> Results,
    int? Total,
    string Type,
    PagingDto Paging);
