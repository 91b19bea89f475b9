/*
 * Parameters of a view listing applications. The parent passes usage and downloads as maps keyed
 * by Application records, so lookups match by value equality, and the callbacks hand the chosen
 * application back to the parent.
 */
using Microsoft.AspNetCore.Components;

using Valdevel.CydaZo.Core.Applications;
using Valdevel.CydaZo.Core.Downloads;

namespace Valdevel.CydaZo.Blazor.Components.Elements;

public partial class ApplicationListView
{
    [Parameter, EditorRequired]
    public List<Application> Applications { get; set; } = default!;

    [Parameter, EditorRequired]
    public Dictionary<Application, ApplicationUsage> ApplicationUsage { get; set; } = default!;

    [Parameter, EditorRequired]
    public Dictionary<Application, List<Download>> Downloads { get; set; } = default!;

    [Parameter, EditorRequired]
    public EventCallback<Application> OnLaunch { get; set; }

    [Parameter, EditorRequired]
    public EventCallback<Application> OnUninstall { get; set; }

    [Parameter, EditorRequired]
    public EventCallback<Application> OnToggleFavorite { get; set; }

    [Parameter, EditorRequired]
    public EventCallback<Application> OnShowDownloads { get; set; }

    /// <summary>
    /// An application with no entry gets a default ApplicationUsage instead of throwing, so the
    /// markup needs no key check.
    /// </summary>
    private ApplicationUsage GetUsage(Application application)
        => this.ApplicationUsage.GetValueOrDefault(application) ?? new();

    /// <summary>
    /// Likewise, a missing entry yields an empty list.
    /// </summary>
    private List<Download> GetDownloads(Application application)
        => this.Downloads.GetValueOrDefault(application) ?? [];
}
