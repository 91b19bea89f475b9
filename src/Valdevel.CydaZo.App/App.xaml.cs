/*
 * Builds the app window around MainPage and relays its activation and deactivation to the
 * registered focus service.
 */
using Microsoft.Extensions.DependencyInjection;
using Valdevel.CydaZo.Blazor;

namespace Valdevel.CydaZo.App;

public partial class App : Application
{
    public App()
    {
        InitializeComponent();
    }

    protected override Window CreateWindow(IActivationState? activationState)
    {
        var window = new Window(new MainPage()) { Title = "CydaZo" };

        // Without a MAUI context the service can't be resolved, so the window opens without focus
        // events.
        if (Handler.MauiContext is not null)
        {
            var focusService = Handler.MauiContext.Services.GetRequiredService<IAppFocusService>();
            window.Activated   += (_, _) => focusService.RaiseFocused();
            window.Deactivated += (_, _) => focusService.RaiseUnfocused();
        }

        return window;
    }
}
