/*
 * Content page whose constructor only loads the layout defined in its XAML.
 */
using Microsoft.AspNetCore.Components.WebView.Maui;
using Valdevel.CydaZo.Blazor.Components;

namespace Valdevel.CydaZo.App;

public partial class MainPage : ContentPage
{
    public MainPage()
    {
        InitializeComponent();
    }
}
