/*
 * Renders a button per enum value, taken from Values when given or else every member, and marks
 * the one equal to SelectedValue, supporting two-way binding of a single nullable choice. A click
 * updates SelectedValue and reports it through the change callback.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Valdevel.CydaZo.Blazor.Components.Elements;

public class EnumSelect<TEnum> : ComponentBase where TEnum : struct, Enum
{
    [Parameter]
    public IEnumerable<TEnum>? Values { get; set; }

    [Parameter]
    public Func<TEnum, string> GetLabel { get; set; } = e => Enum.GetName(e) ?? Text.Unknown;

    [Parameter]
    public bool AllowDeselect { get; set; } = true;

    [Parameter, EditorRequired]
    public TEnum? SelectedValue { get; set; }

    [Parameter]
    public EventCallback<TEnum?> SelectedValueChanged { get; set; }

    [Parameter]
    public string SelectedCssClass { get; set; } = "g-selected";

    [Parameter]
    public string UnselectedCssClass { get; set; } = "g-unselected";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var values = Values ?? Enum.GetValues<TEnum>();

        foreach (var value in values)
        {
            // A null SelectedValue equals no member, so no button is marked.
            var isSelected = value.Equals(SelectedValue);

            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "class", isSelected ? SelectedCssClass : UnselectedCssClass);
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Toggle(value)));
            builder.AddContent(3, GetLabel(value));
            builder.CloseElement();
        }
    }

    private async Task Toggle(TEnum value)
    {
        // With AllowDeselect, clicking the current choice clears it to null; otherwise the clicked
        // value is set and reported even when it was already selected.
        if (AllowDeselect && SelectedValue.Equals(value))
            SelectedValue = default;
        else
            SelectedValue = value;

        await SelectedValueChanged.InvokeAsync(SelectedValue);
    }
}
