/*
 * Wraps content in an HTML dialog that is opened and closed through the JavaScript functions
 * modalInterop.showModal and modalInterop.close, each called with a captured element reference.
 * The header shows HeaderContent when given, otherwise Title. The footer appears only when
 * FooterContent is set. A click that lands on the dialog itself, outside its inner article, closes
 * it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace Valdevel.CydaZo.Blazor.Components.Elements;

public class Modal : ComponentBase
{
    [Parameter] public string? Title { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public RenderFragment? HeaderContent { get; set; }
    [Parameter] public RenderFragment? FooterContent { get; set; }
    [Inject] private IJSRuntime JS { get; set; } = default!;

    /// <summary>
    /// Captured when the dialog renders, so Open and Close need the component to have rendered at
    /// least once.
    /// </summary>
    private ElementReference modalRef;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "dialog");
        builder.AddAttribute(1, "class", "modal");
        builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClickOutside));
        builder.AddElementReferenceCapture(4, value => modalRef = value);
        builder.OpenElement(5, "article");
        // Stops clicks inside the content from bubbling to the dialog's onclick, which would
        // otherwise close the modal.
        builder.AddEventStopPropagationAttribute(6, "onclick", true);
        builder.OpenElement(8, "header");
        // HeaderContent takes precedence over Title. If both are null the header is left empty.
        if (HeaderContent != null)
        {
            builder.AddContent(10, HeaderContent);
        }
        else if (Title != null)
        {
            builder.OpenElement(11, "h2");
            builder.AddAttribute(12, "style", "margin-top: 0");
            builder.AddContent(14, Title);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.OpenElement(16, "section");
        builder.AddContent(18, ChildContent);
        builder.CloseElement();
        if (FooterContent != null)
        {
            builder.OpenElement(19, "footer");
            builder.AddContent(21, FooterContent);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    public async Task Open()
    {
        await JS.InvokeVoidAsync("modalInterop.showModal", modalRef);
    }

    public async Task Close()
    {
        await JS.InvokeVoidAsync("modalInterop.close", modalRef);
    }

    /// <summary>
    /// Reached only by clicks aimed at the dialog element itself, such as its backdrop, because the
    /// article blocks the rest.
    /// </summary>
    private async Task OnClickOutside(MouseEventArgs _)
    {
        await Close();
    }
}
