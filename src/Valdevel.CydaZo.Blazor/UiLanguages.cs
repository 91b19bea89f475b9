using System.Globalization;

namespace Valdevel.CydaZo.Blazor;

/// <summary>
/// Represents a user interface language that can be selected in the application.
/// </summary>
/// <param name="CultureName">The culture name used by CultureInfo, for example en-US or nb-NO.</param>
/// <param name="DisplayName">The native display name shown to the user.</param>
public sealed record UiLanguage(string CultureName, string DisplayName);

/// <summary>
/// Applies user interface cultures to text resources and date/number formatting.
/// </summary>
public sealed class UiCultureService
{
    /// <summary>
    /// Gets the culture name for English using the United States region.
    /// </summary>
    public const string EnglishCultureName = "en-US";

    /// <summary>
    /// Gets the culture name for Norwegian Bokmål using the Norwegian region.
    /// </summary>
    public const string BokmalCultureName = "nb-NO";

    /// <summary>
    /// Gets the culture name used when a requested culture is missing or unsupported.
    /// </summary>
    public const string DefaultCultureName = EnglishCultureName;

    /// <summary>
    /// Gets the culture currently applied by the user interface service.
    /// </summary>
    public CultureInfo CurrentCulture { get; private set; } = CultureInfo.GetCultureInfo(DefaultCultureName);

    /// <summary>
    /// Gets the supported user interface languages in display order.
    /// </summary>
    public IReadOnlyList<UiLanguage> SupportedLanguages { get; } =
    [
        new(EnglishCultureName, "English"),
        new(BokmalCultureName, "Norsk bokmål")
    ];

    /// <summary>
    /// Initializes the service with the current culture already assigned to the <see cref="Valdevel.CydaZo.Blazor.Text"/> resource manager.
    /// </summary>
    public UiCultureService() => Text.Culture = CurrentCulture;

    /// <summary>
    /// Normalizes a requested culture name and returns a supported fallback.
    /// </summary>
    public static string Normalize(string? cultureName) => cultureName?.Trim().ToLowerInvariant() switch
    {
        "en" or "en-us" => EnglishCultureName,
        "nb" or "nb-no" or "no" => BokmalCultureName,
        _ => DefaultCultureName
    };

    /// <summary>
    /// Applies a supported culture to resources and the .NET formatting/thread cultures.
    /// </summary>
    /// <param name="cultureName">The requested culture name.</param>
    /// <returns>The normalized culture name that was applied.</returns>
    public string Apply(string? cultureName)
    {
        // Any null, blank or unrecognized value maps to en-US, so GetCultureInfo below always
        // receives a known culture name and cannot throw for unknown input.
        var normalizedCultureName = Normalize(cultureName);
        var culture = CultureInfo.GetCultureInfo(normalizedCultureName);

        // Text.Culture is set explicitly because the generated resource lookups pass
        // resourceCulture, which would otherwise stay at the value assigned earlier.
        CurrentCulture = culture;
        Text.Culture = culture;
        // The default thread cultures cover threads and async continuations that start later; the
        // two assignments below change only the thread running this call.
        CultureInfo.DefaultThreadCurrentCulture = culture;
        CultureInfo.DefaultThreadCurrentUICulture = culture;
        CultureInfo.CurrentCulture = culture;
        CultureInfo.CurrentUICulture = culture;

        // Callers receive the normalized name, for example " NO " becomes nb-NO, not the raw
        // request.
        return normalizedCultureName;
    }

    /// <summary>
    /// Loads the stored user culture, applies it, and normalizes unsupported values in the repository.
    /// </summary>
    /// <param name="repository">The user settings repository to read and update.</param>
    /// <returns>The normalized culture name.</returns>
    public async Task<string> InitializeAsync(Valdevel.CydaZo.Core.Users.IUserSettingsRepository repository)
    {
        var settings = await repository.Get();
        // The stored value may differ from the applied one, for example "no" is applied as nb-NO.
        var normalizedCultureName = Apply(settings.Culture);

        // Ordinal comparison means a difference only in case or whitespace, such as "EN-us", still
        // triggers a write of the normalized name.
        if (!string.Equals(settings.Culture, normalizedCultureName, StringComparison.Ordinal))
        {
            // Only the culture changes; the other settings are copied by the record's with
            // expression.
            await repository.Update(settings with { Culture = normalizedCultureName });
        }

        return normalizedCultureName;
    }
}
