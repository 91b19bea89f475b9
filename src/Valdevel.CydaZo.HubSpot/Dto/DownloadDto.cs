namespace Valdevel.CydaZo.HubSpot.Dto;

/// <summary>
/// Represents a data transfer object that encapsulates a set of values for a download operation.
/// </summary>
/// <param name="Values">The collection of parameters and their associated values to be used for the download. Cannot be null.</param>
public record DownloadDto(DownloadValuesDto Values);
