namespace Valdevel.CydaZo.HubSpot.Dto;

/// <summary>
/// Represents a data transfer object that encapsulates values for a distributor.
/// </summary>
/// <param name="Values">The set of distributor values to be transferred. Cannot be null.</param>
public record DistributorDto(DistributorValuesDto Values);
