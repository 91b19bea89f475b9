/*
 * Renders an unstyled button holding an Icon component, forwarding Key and Color to it and showing
 * Title as the hover tooltip.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Valdevel.CydaZo.Blazor.Components.Elements;

public class IconButton : ComponentBase
{
    [Parameter, EditorRequired]
    public EventCallback OnClick { get; set; }

    [Parameter, EditorRequired]
    public string Key { get; set; } = string.Empty;

    [Parameter]
    public string Color { get; set; } = "currentColor";

    [Parameter]
    public string Title { get; set; } = string.Empty;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "class", "g-unstyled");
        builder.AddAttribute(2, "style", "padding: 4px 6px");
        builder.AddAttribute(3, "title", Title);
        // Wraps the parameterless OnClick so it can serve as the button's mouse-click handler,
        // with this component as the receiver.
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClick));

        // Icon draws the shape; this component only supplies the clickable frame and its padding.
        builder.OpenComponent<Icon>(5);
        builder.AddComponentParameter(6, nameof(Icon.Key), Key);
        builder.AddComponentParameter(7, nameof(Icon.Color), Color);
        builder.CloseComponent();

        builder.CloseElement();
    }
}
