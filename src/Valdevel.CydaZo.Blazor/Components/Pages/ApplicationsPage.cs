/*
 * Lists applications with their usage data and matching software downloads, and hosts three
 * modals: other versions of an application, a download of a chosen version through FileDownload,
 * and uninstall instructions. LoadApplications fetches the applications and their usage, orders
 * them and renders. It then rebuilds Downloads by matching each download's product name against
 * every application's DownloadKey. The page loads on initialization, ordering by favorite and last
 * opened. It reloads, keeping the current order, on window focus, after a launch, and after a
 * download or uninstall completes. The Selected properties hold the item each modal shows, and the
 * modal references are captured during rendering.
 */
using Valdevel.CydaZo.Blazor.Components.Elements;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Valdevel.CydaZo.Core.Applications;
using Valdevel.CydaZo.Core.Downloads;

namespace Valdevel.CydaZo.Blazor.Components.Pages;

[Route("/applications")]
public class ApplicationsPage : FocusAwarePage
{
    [Inject] private ILauncher Launcher { get; set; } = default!;
    [Inject] private IFileDownloader FileDownloader { get; set; } = default!;
    [Inject] private IDownloadService DownloadService { get; set; } = default!;
    [Inject] private IApplicationUsageRepository ApplicationUsageRepository { get; set; } = default!;
    [Inject] private IApplicationService ApplicationService { get; set; } = default!;
    /// <summary>
    /// The version modal lists the other versions for SelectedForDownload. Picking one moves it
    /// into SelectedToDownload for the download modal.
    /// </summary>
    private Modal? VersionModal { get; set; }
    private Application? SelectedForDownload { get; set; }

    private Modal? DownloadModal { get; set; }
    private Download? SelectedToDownload { get; set; }

    private Modal? UninstallModal { get; set; }

    private Application? SelectedToUninstall { get; set; }

    /// <summary>
    /// Stays true until the first load finishes, showing the skeleton. If that load throws, it
    /// stays true.
    /// </summary>
    private bool Loading = true;

    private List<Application> AllApplications = [];
    private Dictionary<Application, ApplicationUsage> ApplicationUsage = [];

    private Dictionary<Application, List<Download>> Downloads = [];

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "g-page-content");
        builder.OpenElement(2, "h2");
        builder.AddContent(3, Text.ApplicationsTitle);
        builder.CloseElement();
        if (Loading)
        {
            builder.OpenComponent<LoadingSkeleton>(4);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<ApplicationListView>(5);
            builder.AddComponentParameter(6, "Applications", AllApplications);
            builder.AddComponentParameter(7, "ApplicationUsage", ApplicationUsage);
            builder.AddComponentParameter(8, "Downloads", Downloads);
            builder.AddComponentParameter(9, "OnLaunch", EventCallback.Factory.Create<Application>(this, OnLaunch));
            builder.AddComponentParameter(10, "OnUninstall", EventCallback.Factory.Create<Application>(this, OnUninstall));
            builder.AddComponentParameter(11, "OnToggleFavorite", EventCallback.Factory.Create<Application>(this, OnToggleFavorite));
            builder.AddComponentParameter(12, "OnShowDownloads", EventCallback.Factory.Create<Application>(this, OnShowDownloads));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // The three modals are rendered outside the Loading branch, so their references exist even
        // before the list appears.
        builder.OpenComponent<Modal>(14);
        builder.AddComponentParameter(15, "Title", SelectedForDownload?.DisplayName);
        builder.AddAttribute(16, "ChildContent", (RenderFragment)(content =>
        {
            if (SelectedForDownload == null)
            {
                return;
            }

            // An application with no matching downloads gets an empty list, which leads to the "no
            // other versions" message.
            var otherVersions = ApplicationVersion.OtherVersionDownloads(SelectedForDownload, Downloads.GetValueOrDefault(SelectedForDownload) ?? []);
            if (otherVersions.Count == 0)
            {
                content.OpenElement(17, "p");
                content.AddContent(18, Text.NoOtherVersions);
                content.CloseElement();
                return;
            }

            content.OpenElement(19, "div");
            content.AddAttribute(20, "class", "g-col");
            foreach (var download in otherVersions)
            {
                content.OpenElement(21, "button");
                // foreach gives each iteration its own variable, so every button downloads its own
                // version.
                content.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnDownload(download)));
                content.AddAttribute(23, "title", download.Name + " " + download.Version);
                content.AddContent(24, download.Version);
                content.CloseElement();
            }
            content.CloseElement();
        }));
        builder.AddComponentReferenceCapture(25, value => VersionModal = (Modal)value);
        builder.CloseComponent();

        builder.OpenComponent<Modal>(27);
        // With nothing selected, the null parts concatenate to a single space.
        builder.AddComponentParameter(28, "Title", SelectedToDownload?.Name + " " + SelectedToDownload?.Version);
        builder.AddAttribute(29, "ChildContent", (RenderFragment)(content =>
        {
            if (SelectedToDownload == null)
            {
                return;
            }

            content.OpenComponent<FileDownload>(30);
            content.AddComponentParameter(31, "FileDownloader", FileDownloader);
            content.AddComponentParameter(32, "DownloadUrl", SelectedToDownload.Url);
            content.AddComponentParameter(33, "Launcher", Launcher);
            content.AddComponentParameter(34, "OnComplete", EventCallback.Factory.Create(this, OnCompleteDownload));
            // Keying on the selected download makes Blazor build a fresh FileDownload whenever a
            // different download is chosen, so progress, path and status do not carry over.
            content.SetKey(SelectedToDownload);
            content.CloseComponent();
        }));
        builder.AddComponentReferenceCapture(35, value => DownloadModal = (Modal)value);
        builder.CloseComponent();

        builder.OpenComponent<Modal>(37);
        builder.AddComponentParameter(38, "Title", SelectedToUninstall?.DisplayName + " " + SelectedToUninstall?.Version);
        builder.AddAttribute(39, "ChildContent", (RenderFragment)(content =>
        {
            if (SelectedToUninstall == null)
            {
                return;
            }

            content.OpenComponent<UninstallInstructions>(40);
            content.AddComponentParameter(41, "Application", SelectedToUninstall);
            content.AddComponentParameter(42, "Launcher", Launcher);
            content.AddComponentParameter(43, "OnComplete", EventCallback.Factory.Create(this, OnCompleteUninstall));
            // Same keying as the download modal, so each application gets a fresh
            // UninstallInstructions instance.
            content.SetKey(SelectedToUninstall);
            content.CloseComponent();
        }));
        builder.AddComponentReferenceCapture(44, value => UninstallModal = (Modal)value);
        builder.CloseComponent();
    }

    protected async Task LoadApplications(bool updateOrder)
    {
        // The old list is kept so PreserveOrder can reproduce the order the user already sees.
        List<Application> previouslyOrderedApplications = AllApplications;
        AllApplications = await ApplicationService.GetApplications();
        await LoadApplicationUsage();

        // Only OnInitializedAsync passes true. Later reloads keep positions stable so entries do
        // not jump around.
        AllApplications = updateOrder
            ? ApplicationOrdering.OrderByFavoriteAndLastOpened(AllApplications, ApplicationUsage)
            : ApplicationOrdering.PreserveOrder(AllApplications, previouslyOrderedApplications);

        // Renders the ordered list before the downloads are fetched, so the list does not wait on
        // them.
        StateHasChanged();

        // Rebuilt from scratch on each load so stale entries do not pile up; cleared only once the
        // downloads have arrived, so a reload that overlaps another does not add to its entries.
        var downloads = await DownloadService.GetDownloads();
        // Cleared only after GetDownloads returns, so the old entries stay visible during the
        // fetch.
        Downloads.Clear();
        foreach (var download in downloads)
        {
            // Only downloads in the "software" category are kept, compared without regard to case.
            if (!download.Category.Equals("software", StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }

            var productName = download.ProductName;
            // Every application is checked, so one download can attach to several applications
            // that share a DownloadKey. For example, two applications keyed "editor" both receive
            // a download whose product name is "Editor".
            foreach (var application in AllApplications)
            {
                if (!application.DownloadKey.Equals(productName, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                if (Downloads.TryGetValue(application, out var list))
                {
                    list.Add(download);
                    continue;
                }

                Downloads[application] = [download];
            }
        }
    }

    private async Task LoadApplicationUsage()
    {
        // Starts the usage lookups for all applications at once and waits for all of them. Each
        // result overwrites that application's entry.
        await Task.WhenAll(
            AllApplications.Select(async a => ApplicationUsage[a] = await ApplicationUsageRepository.Get(a))
        );
    }

    private async Task OnLaunch(Application application)
    {
        await Launcher.Launch(application);
        await ApplicationUsageRepository.Update(application, (usage) =>
        {
            return usage with { LastOpened = DateTime.Now };
        });
        // Reloads without reordering after recording the launch.
        await LoadApplications(false);
    }

    private async Task OnToggleFavorite(Application application)
    {
        await ApplicationUsageRepository.Update(application, (usage) =>
        {
            return usage with { IsFavorite = !usage.IsFavorite };
        });
        // Only usage is reloaded, with no reorder and no download refresh. The list therefore
        // shows the new favorite flag in place.
        await LoadApplicationUsage();
        StateHasChanged();
    }

    protected override async Task OnInitializedAsync()
    {
        await LoadApplications(true);
        Loading = false;
    }

    protected override async Task OnFocusAsync()
    {
        await LoadApplications(false);
    }

    /// <summary>
    /// Opens the download modal before closing the version modal.
    /// </summary>
    private async Task OnDownload(Download download)
    {
        SelectedToDownload = download;
        if (DownloadModal != null)
        {
            await DownloadModal.Open();
        }
        if (VersionModal != null)
        {
            await VersionModal.Close();
        }
    }

    private async Task OnShowDownloads(Application application)
    {
        SelectedForDownload = application;
        if (VersionModal != null)
        {
            await VersionModal.Open();
        }
    }


    private void OnUninstall(Application application)
    {
        SelectedToUninstall = application;
        UninstallModal?.Open();
    }

    /// <summary>
    /// Closes the modal without awaiting it, then dispatches a reload through InvokeAsync without
    /// awaiting that either.
    /// </summary>
    private void OnCompleteDownload()
    {
        DownloadModal?.Close();
        _ = InvokeAsync(() => LoadApplications(false));
    }

    private void OnCompleteUninstall()
    {
        UninstallModal?.Close();
        _ = InvokeAsync(() => LoadApplications(false));
    }
}
