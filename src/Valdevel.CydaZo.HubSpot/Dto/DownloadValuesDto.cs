using System.Text.Json.Serialization;

namespace Valdevel.CydaZo.HubSpot.Dto;

/// <summary>
/// Represents a data transfer object containing metadata about a downloadable resource, including its identifier,
/// name, download title, extra information, product name, category, type, file size, date, and associated file details.
/// </summary>
/// <remarks>Use this DTO to transfer information about downloadable files or resources between application
/// layers or services. All parameters must be provided to construct a valid instance. This object is immutable after
/// construction.</remarks>
/// <param name="Id">The unique identifier for the download resource. Cannot be null.</param>
/// <param name="Name">The display name of the download resource. Cannot be null.</param>
/// <param name="DownloadTitle">The title used when presenting the download to users. Cannot be null.</param>
/// <param name="ExtraInfo">Additional descriptive information about the download resource. May be null.</param>
/// <param name="ProductName">The name of the product associated with the download resource. Cannot be null.</param>
/// <param name="DownloadCategory">The category to which the download resource belongs. Cannot be null.</param>
/// <param name="DownloadType">The type of download resource (for example, document, image, or video). Cannot be null.</param>
/// <param name="FileSize">The size of the file, typically represented as a human-readable string. May be null.</param>
/// <param name="Date">The date the download resource was created or last updated, represented as a numeric timestamp. May be null.</param>
/// <param name="File">Metadata about the associated file, including its location and media details. May be null.</param>
public record DownloadValuesDto(
    [property: JsonPropertyName("id")] string Id,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("download_title")] string DownloadTitle,
    [property: JsonPropertyName("extra_info")] string ExtraInfo,
    [property: JsonPropertyName("product_name")] TableOptionDto ProductName,
    [property: JsonPropertyName("download_category")] TableOptionDto DownloadCategory,
    [property: JsonPropertyName("download_type")] TableOptionDto DownloadType,
    [property: JsonPropertyName("file_size")] string FileSize,
    [property: JsonPropertyName("date")] long? Date,
    [property: JsonPropertyName("file")] TableFileDto File);
