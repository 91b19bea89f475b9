/*
 * Renders an application's icon as a 64×64 image, or an empty box of the same size when it has no
 * icon path, so the surrounding layout stays aligned either way.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Valdevel.CydaZo.Core.Applications;

namespace Valdevel.CydaZo.Blazor.Components.Elements;

public class ApplicationIcon : ComponentBase
{
    [Parameter, EditorRequired]
    public required Application Application { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Null, empty and whitespace-only paths all take the placeholder branch.
        if (string.IsNullOrWhiteSpace(Application.IconPath))
        {
            builder.AddMarkupContent(0, "<div style=\"width: 64px; height: 64px;\"></div>");
            return;
        }

        builder.OpenElement(1, "img");
        builder.AddAttribute(2, "style", "width: 64px; height: 64px;");
        builder.AddAttribute(3, "src", Application.IconPath);
        builder.CloseElement();
    }
}
