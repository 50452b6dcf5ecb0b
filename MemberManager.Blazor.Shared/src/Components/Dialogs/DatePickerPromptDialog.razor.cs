/*
 * Shows a modal prompt with one date picker and returns the chosen date to whoever opened the
 * dialog. The picker writes each change into the private date field, which starts from
 * InitialValue. OK closes the dialog with that date as the result only once a date is set;
 * otherwise it shows a message box and the dialog stays open. Cancel closes the dialog without
 * passing any data. The cascaded MudDialogInstance must be present, so the component has to be
 * opened as a MudBlazor dialog.
 */
using MemberManager.Blazor.Shared.Components.EditorComponents;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.Dialogs;

public class DatePickerPromptDialog : ComponentBase
{
    [Parameter]
    public string? Prompt { get; set; } = "Please select a date";

    [Parameter]
    public bool IsRequired { get; set; }

    [Parameter]
    public DateOnly? InitialValue { get; set; }

    [CascadingParameter] 
    public MudDialogInstance? DialogInstance { get; set; }
    /// <summary>
    /// Holds the current selection, seeded once in OnInitialized and then kept in step with the
    /// picker through ValueChanged.
    /// </summary>
    private DateOnly? date;

    [Inject]
    private IDialogService DialogService { get; set; } = null!;

    /// <summary>
    /// Blazor uses the builder's sequence numbers to diff renders, so keep them unique and in
    /// source order when adding or moving elements.
    /// </summary>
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
                paperBuilder.OpenComponent<MudDateOnlyPicker>(6);
                paperBuilder.AddComponentParameter(7, "Label", Prompt);
                paperBuilder.AddComponentParameter(8, "Required", IsRequired);
                paperBuilder.AddComponentParameter(9, "Value", date);
                // This is a hand-written two-way binding: Value feeds the picker, and this
                // callback stores each change so the picker shows the new date on the next render.
                paperBuilder.AddComponentParameter(10, "ValueChanged",
                    EventCallback.Factory.Create<DateOnly?>(this, value => date = value));
                paperBuilder.CloseComponent();
            }));
            contentBuilder.CloseComponent();
        }));
        builder.AddAttribute(11, "DialogActions", (RenderFragment)(actionsBuilder =>
        {
            actionsBuilder.OpenComponent<MudButton>(12);
            actionsBuilder.AddComponentParameter(13, "Variant", Variant.Filled);
            actionsBuilder.AddComponentParameter(14, "Color", Color.Primary);
            actionsBuilder.AddComponentParameter(15, "ButtonType", ButtonType.Button);
            actionsBuilder.AddComponentParameter(16, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ReturnDate));
            actionsBuilder.AddAttribute(17, "ChildContent", (RenderFragment)(buttonBuilder => buttonBuilder.AddContent(18, "OK")));
            actionsBuilder.CloseComponent();
            actionsBuilder.AddMarkupContent(19, "\r\n        ");
            actionsBuilder.OpenComponent<MudButton>(20);
            actionsBuilder.AddComponentParameter(21, "Variant", Variant.Filled);
            actionsBuilder.AddComponentParameter(22, "Color", Color.Dark);
            actionsBuilder.AddComponentParameter(23, "ButtonType", ButtonType.Button);
            actionsBuilder.AddComponentParameter(24, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
            actionsBuilder.AddAttribute(25, "ChildContent", (RenderFragment)(buttonBuilder => buttonBuilder.AddContent(26, "Cancel")));
            actionsBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
    
    /// <summary>
    /// This runs only once, so later changes to InitialValue never overwrite a date the user has
    /// already picked; a null InitialValue leaves date null.
    /// </summary>
    protected override void OnInitialized()
    {
        if (InitialValue.HasValue)
        {
            date = InitialValue;
        }
    }
    
    private async Task ReturnDate()
    {
        // This check runs regardless of IsRequired. The await lasts until the message box is
        // dismissed, and then the method returns with the dialog still open.
        if (!date.HasValue)
        {
            await DialogService.ShowMessageBox(
                null, 
                "The date is required",
                yesText: "OK");

            return;
        }

        Close(date);
    }

    private void Close()
    { 
        // The null-forgiving access assumes the cascading instance exists; outside a MudBlazor
        // dialog it throws NullReferenceException.
        DialogInstance!.Close();
    }
    
    private void Close(DateOnly? returnData)
    { 
        DialogInstance!.Close(returnData);
    }
}
