// Compile stand-in for Microsoft.AspNetCore.Components.WebView.Maui, which NuGet does not serve
// here. It renders nothing: a MAUI View that holds its host page and root components, so that
// MainPage.xaml compiles unchanged and MauiProgram can call AddMauiBlazorWebView(). The UI runs in
// stubs/WebViewHost instead.
using System.Collections.ObjectModel;
using Microsoft.Extensions.DependencyInjection;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2021/maui", "Microsoft.AspNetCore.Components.WebView.Maui")]

namespace Microsoft.AspNetCore.Components.WebView.Maui;

public class BlazorWebView : View
{
    public string? HostPage { get; set; }

    public ObservableCollection<RootComponent> RootComponents { get; } = [];
}

public class RootComponent
{
    public string? Selector { get; set; }

    public Type? ComponentType { get; set; }
}

public static class BlazorWebViewServiceCollectionExtensions
{
    public static IServiceCollection AddMauiBlazorWebView(this IServiceCollection services) => services;
}
