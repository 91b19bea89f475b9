using System.Text.Json;
using System.Text.Json.Serialization;

namespace Valdevel.CydaZo.HubSpot.Dto;

/// <summary>
/// Immutable DTO bound by System.Text.Json through its constructor, so each JSON name must match
/// its parameter's JsonPropertyName and deserialization fails if a parameter has no matching
/// property or default. Absent JSON fields bind as null, so the non-nullable string and list
/// parameters can still hold null and callers must check them. Loosely shaped fields typed object,
/// such as LayoutSections, Widgets and Translations, come back as JsonElement rather than typed
/// objects. TagIds uses JsonElement so tag ids can be read whether the platform sends them as
/// numbers or strings. ArchivedAt and PageExpiryDate are long?, so they hold millisecond
/// timestamps. Created, Updated and PublishDate must be in ISO 8601 form for the default DateTime
/// converter to parse them.
/// </summary>
public record BlogPostDto(
    [property: JsonPropertyName("abStatus")] string AbStatus,
    [property: JsonPropertyName("abTestId")] string AbTestId,
    [property: JsonPropertyName("archivedAt")] long? ArchivedAt,
    [property: JsonPropertyName("archivedInDashboard")] bool? ArchivedInDashboard,
    [property: JsonPropertyName("attachedStylesheets")] List<object> AttachedStylesheets,
    [property: JsonPropertyName("authorName")] string AuthorName,
    [property: JsonPropertyName("blogAuthorId")] string BlogAuthorId,
    [property: JsonPropertyName("campaign")] string Campaign,
    [property: JsonPropertyName("categoryId")] int? CategoryId,
    [property: JsonPropertyName("contentGroupId")] string ContentGroupId,
    [property: JsonPropertyName("contentTypeCategory")] JsonElement? ContentTypeCategory,
    [property: JsonPropertyName("created")] DateTime? Created,
    [property: JsonPropertyName("createdById")] string CreatedById,
    [property: JsonPropertyName("currentState")] string CurrentState,
    [property: JsonPropertyName("currentlyPublished")] bool? CurrentlyPublished,
    [property: JsonPropertyName("domain")] string Domain,
    [property: JsonPropertyName("dynamicPageDataSourceId")] string DynamicPageDataSourceId,
    [property: JsonPropertyName("dynamicPageDataSourceType")] int? DynamicPageDataSourceType,
    [property: JsonPropertyName("dynamicPageHubDbTableId")] string DynamicPageHubDbTableId,
    [property: JsonPropertyName("enableDomainStylesheets")] bool? EnableDomainStylesheets,
    [property: JsonPropertyName("enableGoogleAmpOutputOverride")] bool? EnableGoogleAmpOutputOverride,
    [property: JsonPropertyName("enableLayoutStylesheets")] bool? EnableLayoutStylesheets,
    [property: JsonPropertyName("featuredImage")] string FeaturedImage,
    [property: JsonPropertyName("featuredImageAltText")] string FeaturedImageAltText,
    [property: JsonPropertyName("folderId")] string FolderId,
    [property: JsonPropertyName("footerHtml")] string FooterHtml,
    [property: JsonPropertyName("headHtml")] string HeadHtml,
    [property: JsonPropertyName("htmlTitle")] string HtmlTitle,
    [property: JsonPropertyName("id")] string Id,
    [property: JsonPropertyName("includeDefaultCustomCss")] bool? IncludeDefaultCustomCss,
    [property: JsonPropertyName("language")] string Language,
    [property: JsonPropertyName("layoutSections")] object LayoutSections,
    [property: JsonPropertyName("linkRelCanonicalUrl")] string LinkRelCanonicalUrl,
    [property: JsonPropertyName("mabExperimentId")] string MabExperimentId,
    [property: JsonPropertyName("metaDescription")] string MetaDescription,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("pageExpiryDate")] long? PageExpiryDate,
    [property: JsonPropertyName("pageExpiryEnabled")] bool? PageExpiryEnabled,
    [property: JsonPropertyName("pageExpiryRedirectId")] int? PageExpiryRedirectId,
    [property: JsonPropertyName("pageExpiryRedirectUrl")] string PageExpiryRedirectUrl,
    [property: JsonPropertyName("password")] string Password,
    [property: JsonPropertyName("postBody")] string PostBody,
    [property: JsonPropertyName("postSummary")] string PostSummary,
    [property: JsonPropertyName("publicAccessRules")] List<object> PublicAccessRules,
    [property: JsonPropertyName("publicAccessRulesEnabled")] bool? PublicAccessRulesEnabled,
    [property: JsonPropertyName("publishDate")] DateTime? PublishDate,
    [property: JsonPropertyName("publishImmediately")] bool? PublishImmediately,
    [property: JsonPropertyName("rssBody")] string RssBody,
    [property: JsonPropertyName("rssSummary")] string RssSummary,
    [property: JsonPropertyName("slug")] string Slug,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("tagIds")] List<JsonElement> TagIds,
    [property: JsonPropertyName("themeSettingsValues")] object ThemeSettingsValues,
    [property: JsonPropertyName("translatedFromId")] string TranslatedFromId,
    [property: JsonPropertyName("translations")] object Translations,
    [property: JsonPropertyName("updated")] DateTime? Updated,
    [property: JsonPropertyName("updatedById")] string UpdatedById,
    [property: JsonPropertyName("url")] string Url,
    [property: JsonPropertyName("useFeaturedImage")] bool? UseFeaturedImage,
    [property: JsonPropertyName("widgetContainers")] object WidgetContainers,
    [property: JsonPropertyName("widgets")] object Widgets);
