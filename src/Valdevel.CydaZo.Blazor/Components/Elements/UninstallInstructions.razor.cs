/*
 * Backs an uninstall help view: OpenAppSettings asks the Launcher parameter to open the
 * installed-apps settings page, and OnComplete is the parent's callback.
 */
using Microsoft.AspNetCore.Components;

using Valdevel.CydaZo.Core.Applications;

namespace Valdevel.CydaZo.Blazor.Components.Elements;

public partial class UninstallInstructions
{
    /// <summary>
    /// The system's page of installed apps, where the user uninstalls.
    /// </summary>
    private const string AppSettingsUrl = "ms-settings:appsfeatures";

    [Parameter, EditorRequired]
    public Application Application { get; set; } = default!;

    [Parameter, EditorRequired]
    public ILauncher Launcher { get; set; } = default!;

    [Parameter, EditorRequired]
    public EventCallback OnComplete { get; set; }

    private Task OpenAppSettings() => this.Launcher.OpenUrlAsync(AppSettingsUrl);
}
