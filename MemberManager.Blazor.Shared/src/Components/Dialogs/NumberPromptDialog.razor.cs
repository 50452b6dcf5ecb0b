/*
 * Prompts for a single decimal in a MudBlazor dialog and returns it as the dialog result. The
 * numeric field binds to enteredValue, which starts as InitialValue. Its reference is captured so
 * that OK can run the field's own validation before closing with the value. Any validation error
 * leaves the dialog open. Cancel cancels the dialog instead of closing it, so the caller gets a
 * canceled result rather than a null value.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.Dialogs;

public class NumberPromptDialog : ComponentBase
{
    [Parameter]
    public string? Prompt { get; set; } = "Please provide a value";

    /// <summary>
    /// This is passed to the field as its input mode, which hints which on-screen keyboard to show;
    /// it defaults to decimal.
    /// </summary>
    [Parameter]
    public InputMode InputMode { get; set; } = InputMode.@decimal;

    [Parameter]
    public bool IsRequired { get; set; }

    [Parameter]
    public decimal? InitialValue { get; set; }

    [Parameter] 
    public decimal? Min { get; set; }
    
    [Parameter]
    public decimal? Max { get; set; }

    [CascadingParameter] 
    public MudDialogInstance? DialogInstance { get; set; }
    private decimal? enteredValue;
    /// <summary>
    /// The reference capture sets this during rendering. ReturnTextAsync dereferences it unguarded,
    /// which works because the OK button only exists after that render.
    /// </summary>
    private MudNumericField<decimal?>? numberField;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenComponent<MudPaper>(2);
            contentBuilder.AddComponentParameter(3, "Elevation", 0);
            contentBuilder.AddComponentParameter(4, "Class", "pa-3");
            contentBuilder.AddAttribute(5, "ChildContent", (RenderFragment)(paperBuilder =>
            {
                paperBuilder.OpenComponent<MudNumericField<decimal?>>(6);
                paperBuilder.AddComponentParameter(7, "InputMode", InputMode);
                paperBuilder.AddComponentParameter(8, "Label", Prompt);
                paperBuilder.AddComponentParameter(9, "Required", IsRequired);
                paperBuilder.AddComponentParameter(10, "Min", Min);
                paperBuilder.AddComponentParameter(11, "Max", Max);
                paperBuilder.AddComponentParameter(12, "Value", enteredValue);
                // Each edit is stored here, and Value echoes it back on the next render, which
                // keeps the field and enteredValue in step.
                paperBuilder.AddComponentParameter(13, "ValueChanged",
                    EventCallback.Factory.Create<decimal?>(this, value => enteredValue = value));
                paperBuilder.AddComponentReferenceCapture(14, value => numberField = (MudNumericField<decimal?>)value);
                paperBuilder.CloseComponent();
            }));
            contentBuilder.CloseComponent();
        }));
        builder.AddAttribute(15, "DialogActions", (RenderFragment)(actionsBuilder =>
        {
            actionsBuilder.OpenComponent<MudButton>(16);
            actionsBuilder.AddComponentParameter(17, "Variant", Variant.Filled);
            actionsBuilder.AddComponentParameter(18, "Color", Color.Primary);
            actionsBuilder.AddComponentParameter(19, "ButtonType", ButtonType.Button);
            actionsBuilder.AddComponentParameter(20, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ReturnTextAsync));
            actionsBuilder.AddAttribute(21, "ChildContent", (RenderFragment)(buttonBuilder => buttonBuilder.AddContent(22, "OK")));
            actionsBuilder.CloseComponent();
            actionsBuilder.AddMarkupContent(23, "\r\n        ");
            actionsBuilder.OpenComponent<MudButton>(24);
            actionsBuilder.AddComponentParameter(25, "Variant", Variant.Filled);
            actionsBuilder.AddComponentParameter(26, "Color", Color.Dark);
            actionsBuilder.AddComponentParameter(27, "ButtonType", ButtonType.Button);
            actionsBuilder.AddComponentParameter(28, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
            actionsBuilder.AddAttribute(29, "ChildContent", (RenderFragment)(buttonBuilder => buttonBuilder.AddContent(30, "Cancel")));
            actionsBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // The copy is unconditional, so a null InitialValue starts the field empty. Because this
        // runs once, later parameter changes never reset what the user typed.
        enteredValue = InitialValue;
    }
    
    private async Task ReturnTextAsync()
    {
        // Validate runs the field's checks, such as Required and Min/Max, and fills
        // ValidationErrors, which is read right after. For example, with IsRequired set and the
        // field empty, an error is recorded and the method returns without closing.
        await numberField!.Validate();
        
        if (numberField.ValidationErrors.Any())
        {
            return;
        }

        Close(enteredValue);
    }

    private void Close()
    { 
        // Cancel marks the result as canceled rather than closing with data; the date prompt's
        // Cancel button instead calls Close with no data.
        DialogInstance!.Cancel();
    }
    
    private void Close(decimal? returnData)
    { 
        // The possibly null entered value becomes the dialog's result data.
        DialogInstance!.Close(returnData);
    }
}
