using System.Text.Json.Serialization;

namespace Valdevel.CydaZo.HubSpot.Dto;

/// <summary>
/// Represents the detailed information about a distributor, including contact details, geographic location, and
/// operational information.
/// </summary>
/// <remarks>Use this type to transfer distributor data between application layers or services. All properties
/// are required and correspond to standard fields for distributor records, supporting serialization for API
/// communication. Instances of this class are immutable after construction.</remarks>
/// <param name="Id">The unique identifier for the distributor. This value is used to reference the distributor in system operations.</param>
/// <param name="Name">The name of the distributor. This value represents the distributor's official or commonly used name.</param>
/// <param name="Telephone">The telephone number of the distributor. Used for contacting the distributor via telephone.</param>
/// <param name="Website">The website URL of the distributor. Provides access to the distributor's online presence or resources.</param>
/// <param name="Mail">The email address of the distributor. Used for email communication with the distributor.</param>
/// <param name="Info">Additional information about the distributor. This can include notes, descriptions, or any other relevant details.</param>
/// <param name="Country">The country where the distributor is located. Must be a valid <see cref="TableOptionDto"/> representing a country.</param>
/// <param name="Region">The region within the country where the distributor operates. Must be a valid <see cref="TableOptionDto"/> representing a region.</param>
public record DistributorValuesDto(
    [property: JsonPropertyName("id")] string Id,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("telephone")] string Telephone,
    [property: JsonPropertyName("website")] string Website,
    [property: JsonPropertyName("mail")] string Mail,
    [property: JsonPropertyName("info")] string Info,
    [property: JsonPropertyName("country")] TableOptionDto Country,
    [property: JsonPropertyName("region")] TableOptionDto Region);
