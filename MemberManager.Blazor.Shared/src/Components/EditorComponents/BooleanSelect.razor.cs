/*
 * Renders a MudBlazor select with two items, true and false, each shown with a configurable
 * caption. The chosen boolean goes back through ValueChanged, so a parent can two-way bind Value.
 * The incoming Value is copied into a private field whenever parameters are set. The select reads
 * that field, and a pick updates the field before ValueChanged is raised.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.EditorComponents;

public class BooleanSelect : ComponentBase
{
    #region Parameters

    [Parameter]
    public bool Value { get; set; }

    [Parameter]
    [EditorRequired]
    public string Label { get; set; }

    [Parameter]
    public bool Disabled { get; set; }
    
    [Parameter]
    public EventCallback<bool> ValueChanged { get; set; }

    [Parameter]
    public string TrueDisplayValue { get; set; } = "Yes";
    
    [Parameter]
    public string FalseDisplayValue { get; set; } = "No";

    #endregion Parameters

    #region Properties

    /// <summary>
    /// Holds the value the select shows. It is overwritten from Value on every parameter set, so a
    /// parent re-render replaces a local pick with whatever the parent passes.
    /// </summary>
    private bool internalValue;

    #endregion Properties
    
    #region Lifecycle Methods
    protected override void OnParametersSet()
    {
        base.OnParametersSet();

        this.internalValue = this.Value;
    }
    #endregion Lifecycle Methods

    #region Rendering

    /// <summary>
    /// Sequence numbers are fixed per source position so the renderer can match frames across
    /// renders. Changing or reusing them alters how updates are diffed.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudSelect<bool>>(0);
        builder.AddComponentParameter(1, "Value", this.internalValue);
        builder.AddComponentParameter(2, "ValueChanged", EventCallback.Factory.Create<bool>(this, this.HandleValueChanged));
        builder.AddComponentParameter(3, "Label", this.Label);
        builder.AddComponentParameter(4, "Disabled", this.Disabled);
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(selectBuilder =>
        {
            selectBuilder.OpenComponent<MudSelectItem<bool>>(6);
            selectBuilder.AddComponentParameter(7, "Value", true);
            selectBuilder.AddComponentParameter(8, "ChildContent", (RenderFragment)(itemBuilder =>
            {
                itemBuilder.AddContent(9, this.TrueDisplayValue);
            }));
            selectBuilder.CloseComponent();
            selectBuilder.AddMarkupContent(10, "\r\n    ");
            selectBuilder.OpenComponent<MudSelectItem<bool>>(11);
            selectBuilder.AddComponentParameter(12, "Value", false);
            selectBuilder.AddComponentParameter(13, "ChildContent", (RenderFragment)(itemBuilder =>
            {
                itemBuilder.AddContent(14, this.FalseDisplayValue);
            }));
            selectBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    #endregion Rendering

    #region Event Handlers

    /// <summary>
    /// Updates the shown value before notifying the parent, so the select reflects the pick even
    /// when no parent binds ValueChanged.
    /// </summary>
    private async Task HandleValueChanged(bool newValue)
    {
        this.internalValue = newValue;
        await this.ValueChanged.InvokeAsync(this.internalValue);
    }
    #endregion Event Handlers
}
