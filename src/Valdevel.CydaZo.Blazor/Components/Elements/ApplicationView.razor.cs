/*
 * Backs a full application entry. It keeps open/closed state for a module menu and an actions
 * menu, and works out whether a newer download exists for the application. Launch, uninstall,
 * favorite and downloads actions go to the parent through callbacks. Uninstall and module launch
 * close their own menu before invoking the callback. Pressing Escape closes both menus.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using Valdevel.CydaZo.Core.Applications;
using Valdevel.CydaZo.Core.Downloads;

namespace Valdevel.CydaZo.Blazor.Components.Elements;

public partial class ApplicationView
{
    /// <summary>
    /// Both menu flags start false. CloseOnEscape, Uninstall and LaunchModule are what clear them.
    /// </summary>
    private bool ModuleMenuOpen;
    private bool ActionsMenuOpen;

    [Inject]
    private IApplicationRuntimeService ApplicationRuntimeService { get; set; } = default!;

    [Parameter, EditorRequired]
    public Application Application { get; set; } = default!;

    [Parameter, EditorRequired]
    public ApplicationUsage ApplicationUsage { get; set; } = default!;

    [Parameter, EditorRequired]
    public List<Download> Downloads { get; set; } = default!;

    [Parameter, EditorRequired]
    public EventCallback<Application> OnLaunch { get; set; }

    [Parameter, EditorRequired]
    public EventCallback<Application> OnUninstall { get; set; }

    [Parameter, EditorRequired]
    public EventCallback<Application> OnToggleFavorite { get; set; }

    [Parameter, EditorRequired]
    public EventCallback<Application> OnShowDownloads { get; set; }

    /// <summary>
    /// Recomputed from Application and Downloads on each access. HasNewerDownload treats a null
    /// result as no newer download.
    /// </summary>
    private Download? NewestDownload => ApplicationVersion.GetNewestDownload(this.Application, this.Downloads);

    private bool HasNewerDownload => this.NewestDownload is not null;

    private void CloseOnEscape(KeyboardEventArgs args)
    {
        // Any other key leaves both menus as they are.
        if (args.Key == "Escape")
        {
            this.ModuleMenuOpen = false;
            this.ActionsMenuOpen = false;
        }
    }

    private async Task Uninstall()
    {
        this.ActionsMenuOpen = false;
        await this.OnUninstall.InvokeAsync(this.Application);
    }

    /// <summary>
    /// Passes the chosen module, not Application itself, to OnLaunch.
    /// </summary>
    private async Task LaunchModule(Application module)
    {
        this.ModuleMenuOpen = false;
        await this.OnLaunch.InvokeAsync(module);
    }
}
