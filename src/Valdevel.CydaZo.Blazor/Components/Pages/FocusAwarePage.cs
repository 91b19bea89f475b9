using Microsoft.AspNetCore.Components;

namespace Valdevel.CydaZo.Blazor.Components.Pages;

/// <summary>
/// Base for pages that reload when the window regains focus; subclasses override OnFocusAsync.
/// </summary>
public abstract class FocusAwarePage : ComponentBase, IDisposable
{
    [Inject] protected IAppFocusService FocusService { get; init; } = default!;

    protected override void OnInitialized()
    {
        FocusService.Focused += HandleFocused;
        base.OnInitialized();
    }

    private void HandleFocused()
    {
        // The event may fire off the renderer's thread, so the handler is dispatched through
        // InvokeAsync and not awaited; the page renders again once it has reloaded.
        _ = InvokeAsync(async () =>
        {
            await OnFocusAsync();
            StateHasChanged();
        });
    }

    protected virtual Task OnFocusAsync()
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// Unsubscribes so the service does not keep a disposed page alive or call into it.
    /// </summary>
    public virtual void Dispose()
    {
        FocusService.Focused -= HandleFocused;
    }
}
