/*
 * Relays window focus changes to subscribers; raising with no handlers attached does nothing.
 */
using Valdevel.CydaZo.Blazor;

namespace Valdevel.CydaZo.App;

public sealed class AppFocusService : IAppFocusService
{
    public event Action? Focused;
    public event Action? Unfocused;

    public void RaiseFocused()   => Focused?.Invoke();
    public void RaiseUnfocused() => Unfocused?.Invoke();
}
