/*
 * Draws a 20×20 inline box filled with Color and masked by the SVG at /assets/icons/{Key}.svg, so
 * the icon's shape takes the given colour, by default the surrounding text colour.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Valdevel.CydaZo.Blazor.Components.Elements;

public class Icon : ComponentBase
{
    [Parameter, EditorRequired]
    public string Key { get; set; } = string.Empty;

    [Parameter]
    public string Color { get; set; } = "currentColor";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", @$"
        width: 20px;
        height: 20px;
        display: inline-block;
        background-color: {Color};
        mask: url('/assets/icons/{Key}.svg') no-repeat center;
        mask-size: contain;
    ");
        builder.CloseElement();
    }
}
