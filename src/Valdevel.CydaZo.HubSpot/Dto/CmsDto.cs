/*
 * Positional records hold paging links, table file references and table option metadata as
 * immutable values.
 */
using System.Text.Json.Serialization;

namespace Valdevel.CydaZo.HubSpot.Dto;

public record PagingDto(NextDto Next);

public record NextDto(string After, string Link);

public record TableFileDto(string Url, string Type);

public record TableOptionDto(string Name, string Label, string Type, DateTime CreatedAt);
