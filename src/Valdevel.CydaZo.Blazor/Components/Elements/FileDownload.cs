/*
 * Renders a download panel that moves through stages: a Download button while no file has been
 * saved, a progress bar while the downloader runs, then an Open button and, once the launcher has
 * opened the file, an Ok button that raises OnComplete. StartDownload resets the state, passes a
 * Progress<double> to IFileDownloader.Download, and records either the returned path or the error
 * text in Status. OpenFile uses that stored path. Every stage is driven by the private fields,
 * which BuildRenderTree reads on each render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Valdevel.CydaZo.Core.Applications;
using Valdevel.CydaZo.Core.Downloads;

namespace Valdevel.CydaZo.Blazor.Components.Elements;

public class FileDownload : ComponentBase
{
    [Inject] private UiCultureService UiCultureService { get; set; } = default!;
    [Parameter, EditorRequired] public IFileDownloader FileDownloader { get; set; } = default!;
    [Parameter, EditorRequired] public ILauncher Launcher { get; set; } = default!;
    [Parameter, EditorRequired] public string DownloadUrl { get; set; } = default!;
    [Parameter, EditorRequired] public EventCallback OnComplete { get; set; }
    private string Status = string.Empty;
    private string DownloadPath = string.Empty;
    private bool IsDownloading = false;
    private double ProgressValue = 0;
    /// <summary>
    /// Formatted with no decimals, so a value of 42.7 gives "43%". The same string serves as the
    /// bar's CSS width and as its label.
    /// </summary>
    private string ProgressPercent => $"{ProgressValue:F0}%";
    private bool HasOpenedFile = false;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", "width: 100%");
        if (!string.IsNullOrEmpty(Status))
        {
            builder.OpenElement(3, "p");
            builder.AddContent(5, Status);
            builder.CloseElement();
        }
        if (IsDownloading)
        {
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "progress-container");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "progress-bar");
            builder.AddAttribute(11, "style", "width: " + ProgressPercent);
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "progress-text");
            builder.AddContent(16, ProgressPercent);
            builder.CloseElement();
        }
        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "g-row");
        // Shown only when a URL is set, no download is running and no path is stored. After a
        // success the button disappears. After a failure DownloadPath is still empty, so the
        // button comes back and the download can be retried.
        if (!string.IsNullOrEmpty(DownloadUrl) && !IsDownloading && string.IsNullOrEmpty(DownloadPath))
        {
            builder.OpenElement(20, "button");
            builder.AddAttribute(21, "style", "flex: 1");
            builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StartDownload));
            builder.AddContent(24, Text.Download);
            builder.CloseElement();
        }
        if (!string.IsNullOrEmpty(DownloadPath) && Launcher != null)
        {
            builder.OpenElement(25, "button");
            builder.AddAttribute(26, "style", "flex: 1");
            builder.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenFile));
            builder.AddContent(29, Text.ApplicationOpen);
            builder.CloseElement();
        }
        // Appears only after OpenFile has finished. Clicking it invokes the parent's OnComplete
        // callback directly.
        if (HasOpenedFile)
        {
            builder.OpenElement(30, "button");
            builder.AddAttribute(31, "style", "flex: 1");
            builder.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnComplete));
            builder.AddContent(34, Text.Ok);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    private async Task StartDownload()
    {
        IsDownloading = true;
        ProgressValue = 0;
        Status = string.Empty;
        DownloadPath = string.Empty;
        // Renders at once so the progress bar shows before the download call is awaited.
        await InvokeAsync(StateHasChanged);

        // Each report stores the value and queues a render without awaiting it, so frequent
        // reports do not hold up the downloader.
        var progress = new Progress<double>((p) =>
        {
            ProgressValue = p;
            _ = InvokeAsync(StateHasChanged);
        });

        try
        {
            var path = await FileDownloader.Download(DownloadUrl, progress);
            // Keeps the progress bar on screen for one more second after Download returns, before
            // the result replaces it.
            await Task.Delay(1000);
            DownloadPath = path;
            // Forced to 100 whatever the last reported value was.
            ProgressValue = 100;
            Status = string.Format(UiCultureService.CurrentCulture, Text.DownloadedTo, DownloadPath);
        }
        catch (Exception ex)
        {
            // Any exception ends up here. DownloadPath stays empty from the reset above, so the
            // Open button stays hidden.
            Status = string.Format(UiCultureService.CurrentCulture, Text.DownloadFailed, DownloadUrl, ex.Message);
        }
        finally
        {
            // Runs on both success and failure, hiding the bar and rendering the final state.
            IsDownloading = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Does nothing without a launcher or a saved path. HasOpenedFile is set only if OpenFileAsync
    /// completes without throwing, so a failed open keeps the Ok button hidden.
    /// </summary>
    private async Task OpenFile()
    {
        if (Launcher == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(DownloadPath))
        {
            return;
        }

        await Launcher.OpenFileAsync(DownloadPath);
        HasOpenedFile = true;
    }
}
