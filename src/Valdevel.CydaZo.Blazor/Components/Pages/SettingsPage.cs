/*
 * Lists the supported interface languages as buttons and marks the one matching the current
 * culture. Selecting one applies it through UiCultureService, stores the culture name Apply
 * returns in the user settings, then reloads the current URL in full. If reading or writing the
 * settings throws, an error message shows and nothing reloads.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Valdevel.CydaZo.Core.Users;

namespace Valdevel.CydaZo.Blazor.Components.Pages;

/// <summary>
/// Chooses the interface language; the choice is stored and the app reloads in it.
/// </summary>
[Route("/settings")]
public class SettingsPage : ComponentBase
{
    [Inject] private UiCultureService UiCultureService { get; set; } = default!;
    [Inject] private IUserSettingsRepository UserSettingsRepository { get; set; } = default!;
    [Inject] private NavigationManager NavigationManager { get; set; } = default!;

    /// <summary>
    /// Set when the save throws and cleared on the next successful save.
    /// </summary>
    private bool SaveFailed;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "g-page-content");
        builder.OpenElement(2, "h2");
        builder.AddContent(3, Text.SettingsTitle);
        builder.CloseElement();
        builder.OpenElement(4, "h3");
        builder.AddContent(5, Text.Language);
        builder.CloseElement();
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "g-row");
        foreach (var language in UiCultureService.SupportedLanguages)
        {
            builder.OpenElement(8, "button");
            // Compared with the current culture's name, so the mark follows the culture actually
            // in effect.
            builder.AddAttribute(9, "class", language.CultureName == UiCultureService.CurrentCulture.Name ? "g-selected" : "g-unselected");
            // Each foreach iteration has its own language variable, so every button's lambda
            // selects its own language.
            builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectLanguage(language)));
            builder.AddContent(11, language.DisplayName);
            builder.CloseElement();
        }
        builder.CloseElement();
        if (SaveFailed)
        {
            builder.OpenElement(12, "p");
            builder.AddContent(13, Text.LanguageSaveFailed);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    private async Task SelectLanguage(UiLanguage language)
    {
        // Apply runs before the save and is not undone if the save throws; the stored name is
        // Apply's result, not necessarily the button's CultureName.
        var cultureName = UiCultureService.Apply(language.CultureName);
        try
        {
            var settings = await UserSettingsRepository.Get();
            // The with expression copies the stored settings and changes only Culture, keeping
            // anything else the file holds.
            await UserSettingsRepository.Update(settings with { Culture = cultureName });
        }
        catch (Exception)
        {
            // Any exception, from reading as well as writing, ends here.
            SaveFailed = true;
            return;
        }

        SaveFailed = false;
        // Reloads so the layout and every page render in the new language.
        NavigationManager.NavigateTo(NavigationManager.Uri, forceLoad: true);
    }
}
