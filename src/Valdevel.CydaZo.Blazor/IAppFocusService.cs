namespace Valdevel.CydaZo.Blazor;

/// <summary>
/// Tells the pages when the app's window gains or loses focus; the host raises the events.
/// </summary>
public interface IAppFocusService
{
    event Action? Focused;
    event Action? Unfocused;

    void RaiseFocused();
    void RaiseUnfocused();
}
