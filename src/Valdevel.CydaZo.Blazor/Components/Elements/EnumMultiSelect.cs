/*
 * Renders one toggle button per enum member, styled by whether that member is in the selected set,
 * and supports two-way binding of the set. A click builds a new set with that member flipped,
 * stores it locally and hands it to the parent through the change callback.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Valdevel.CydaZo.Blazor.Components.Elements;

public class EnumMultiSelect<TEnum> : ComponentBase where TEnum : struct, Enum
{
    [Parameter, EditorRequired]
    public HashSet<TEnum> SelectedValues { get; set; } = [];

    [Parameter]
    public EventCallback<HashSet<TEnum>> SelectedValuesChanged { get; set; }

    [Parameter]
    public string SelectedCssClass { get; set; } = "g-selected";

    [Parameter]
    public string UnselectedCssClass { get; set; } = "g-unselected";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var enumValues = Enum.GetValues<TEnum>();

        foreach (var enumValue in enumValues)
        {
            var isSelected = SelectedValues.Contains(enumValue);

            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "class", isSelected ? SelectedCssClass : UnselectedCssClass);
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Toggle(enumValue)));
            builder.AddContent(3, Enum.GetName(enumValue));
            builder.CloseElement();
        }
    }

    private async Task Toggle(TEnum value)
    {
        // Copying means the parent's set is never mutated and the callback receives a distinct
        // object.
        var newSet = new HashSet<TEnum>(SelectedValues);

        // Add returns false when the member is already present, so the click removes it instead:
        // {A} clicked on A becomes {}.
        if (!newSet.Add(value))
            newSet.Remove(value);

        SelectedValues = newSet;
        await SelectedValuesChanged.InvokeAsync(newSet);
    }
}
