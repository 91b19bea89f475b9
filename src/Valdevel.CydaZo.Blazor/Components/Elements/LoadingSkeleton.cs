/*
 * Renders placeholder cards while content loads: one column holding Count copies of a fixed card.
 * Each card has a title bar and two line bars, and three cards are shown by default.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Valdevel.CydaZo.Blazor.Components.Elements;

public class LoadingSkeleton : ComponentBase
{
    [Parameter] public int Count { get; set; } = 3;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "g-col");
        // A Count of zero or less leaves the column empty.
        for (int i = 0; i < Count; i++)
        {
            // The card is inserted as raw markup and is identical on every iteration.
            builder.AddMarkupContent(3, "<div class=\"g-card g-card-hover g-col g-disabled\" style=\"padding: 1em; flex: 1; min-width: 400px; min-height: 100px; justify-content: space-between\"><div class=\"skeleton skeleton-title\"></div>\r\n            <div class=\"skeleton skeleton-line\" style=\"max-width: 100px\"></div>\r\n            <div class=\"skeleton skeleton-line\" style=\"height: 40px\"></div></div>");
        }
        builder.CloseElement();
    }
}
