/*
 * Start page listing the applications marked as favorites, most recently opened first.
 * LoadApplications fetches every application, reads each one's usage record, keeps the favorites
 * and sorts them; it runs on initialization, on OnFocusAsync and after each launch. A launch
 * records the current time as LastOpened before reloading, so the launched application moves to
 * the front.
 */
using Valdevel.CydaZo.Blazor.Components.Elements;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Valdevel.CydaZo.Core.Applications;

namespace Valdevel.CydaZo.Blazor.Components.Pages;

/// <summary>
/// The start page: the applications marked "Show on Home", most recently opened first.
/// </summary>
[Route("/")]
public class HomePage : FocusAwarePage
{
    [Inject] private ILauncher Launcher { get; set; } = default!;
    [Inject] private IApplicationUsageRepository ApplicationUsageRepository { get; set; } = default!;
    [Inject] private IApplicationService ApplicationService { get; set; } = default!;

    /// <summary>
    /// Replaced as a whole by LoadApplications, never changed in place.
    /// </summary>
    private List<Application> FavoriteApplications = [];

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "g-page-content");
        builder.OpenElement(2, "h2");
        builder.AddContent(3, Text.HomeMyApplications);
        builder.CloseElement();
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "g-row");
        foreach (var application in FavoriteApplications)
        {
            // Sequence numbers stay fixed inside the loop; SetKey on the record lets the diff
            // match each child to its application across reloads instead of by position.
            builder.OpenComponent<ApplicationSimpleView>(6);
            builder.AddComponentParameter(7, "Application", application);
            builder.AddComponentParameter(8, "OnLaunch", EventCallback.Factory.Create<Application>(this, OnLaunch));
            builder.SetKey(application);
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    private async Task LoadApplications()
    {
        var applications = await ApplicationService.GetApplications();
        var applicationUsage = new Dictionary<Application, ApplicationUsage>();
        foreach (var application in applications)
        {
            // One repository read per application, awaited in turn: n applications mean n
            // sequential reads.
            applicationUsage[application] = await ApplicationUsageRepository.Get(application);
        }

        // Every application has an entry from the loop above, so the indexer cannot throw here.
        FavoriteApplications = applications
            .Where(application => applicationUsage[application].IsFavorite)
            .OrderByLastOpened(applicationUsage);
    }

    private async Task OnLaunch(Application application)
    {
        // As on the applications page: launch, then record the time.
        await Launcher.Launch(application);
        // Runs only after Launch completes; if Launch throws, no time is recorded and the list is
        // not reloaded.
        await ApplicationUsageRepository.Update(application, (usage) =>
        {
            return usage with { LastOpened = DateTime.Now };
        });
        await LoadApplications();
    }

    protected override Task OnInitializedAsync() => LoadApplications();

    protected override Task OnFocusAsync() => LoadApplications();
}
