/*
 * Backs a compact application entry: a launch request reaches the parent's OnLaunch callback only
 * when the application is launchable and the injected runtime service does not report it as
 * running.
 */
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;

using Valdevel.CydaZo.Core.Applications;

namespace Valdevel.CydaZo.Blazor.Components.Elements;

public partial class ApplicationSimpleView
{
    [Inject]
    private IApplicationRuntimeService ApplicationRuntimeService { get; set; } = default!;

    [Parameter, EditorRequired]
    public Application Application { get; set; } = default!;

    [Parameter, EditorRequired]
    public EventCallback<Application> OnLaunch { get; set; }

    private bool IsRunning => ApplicationRuntimeService.IsRunning(Application);

    /// <summary>
    /// Re-evaluated on every read, so a running application stays blocked until the service stops
    /// reporting it as running.
    /// </summary>
    private bool CanLaunch => Application.IsLaunchable && !IsRunning;

    private Task Launch()
    {
        if (!this.CanLaunch)
        {
            return Task.CompletedTask;
        }

        return this.OnLaunch.InvokeAsync(this.Application);
    }
}
