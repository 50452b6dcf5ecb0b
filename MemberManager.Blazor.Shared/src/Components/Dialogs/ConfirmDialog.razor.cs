/*
 * Asks the user a yes/no question inside a MudBlazor dialog, with a title, message and button
 * captions supplied by the caller. Each button closes the cascaded dialog instance with an Ok
 * result whose data is a bool: true for the yes button, false for the no button. Because both
 * answers close with Ok, a caller tells them apart by reading that bool, not by checking for
 * cancellation.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.Dialogs;

public class ConfirmDialog : ComponentBase
{
    [Parameter]
    public string Title { get; set; }

    [Parameter]
    public string Message { get; set; }

    [CascadingParameter]
    public MudDialogInstance DialogInstance { get; set; }

    /// <summary>
    /// The captions default to "Yes" and "No", and a caller can override them per dialog, for
    /// example with "Delete" and "Keep".
    /// </summary>
    [Parameter]
    public string YesText { get; set; } = "Yes";

    [Parameter]
    public string NoText { get; set; } = "No";

    private bool IsClosing { get; set; }
    private void CloseWithYes()
    {
        IsClosing = true;
        // The boxed true becomes the dialog result's data, and the awaiting caller reads it as the
        // confirmation.
        DialogInstance.Close(DialogResult.Ok(true));
    }

    private void CloseWithNo()
    {
        IsClosing = true;
        // This uses Ok rather than Cancel, so declining is reported as the data value false, not
        // as a cancelled dialog.
        DialogInstance.Close(DialogResult.Ok(false));
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDialog>(0);
        builder.AddAttribute(1, "TitleContent", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.OpenComponent<MudText>(2);
            titleBuilder.AddAttribute(3, "Typo", Typo.h5);
            titleBuilder.AddAttribute(4, "ChildContent", (RenderFragment)(textBuilder =>
            {
                // A null Title or Message renders as empty text.
                textBuilder.AddContent(5, Title);
            }));
            titleBuilder.CloseComponent();
        }));
        builder.AddAttribute(6, "DialogContent", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenComponent<MudText>(7);
            contentBuilder.AddAttribute(8, "Typo", Typo.body1);
            contentBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(textBuilder =>
            {
                textBuilder.AddContent(10, Message);
            }));
            contentBuilder.CloseComponent();
        }));
        builder.AddAttribute(11, "DialogActions", (RenderFragment)(actionsBuilder =>
        {
            actionsBuilder.OpenComponent<MudButton>(12);
            actionsBuilder.AddAttribute(13, "Variant", Variant.Filled);
            actionsBuilder.AddAttribute(14, "Color", Color.Primary);
            actionsBuilder.AddAttribute(15, "Size", Size.Medium);
            actionsBuilder.AddAttribute(16, "ButtonType", ButtonType.Button);
            // Each button binds its own handler. The yes button is drawn in the primary colour,
            // and the no button beside it in dark.
            actionsBuilder.AddAttribute(17, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseWithYes));
            actionsBuilder.AddAttribute(18, "ChildContent", (RenderFragment)(textBuilder =>
            {
                textBuilder.AddContent(19, YesText);
            }));
            actionsBuilder.CloseComponent();
            // A literal newline puts whitespace between the two buttons in the markup.
            actionsBuilder.AddMarkupContent(20, "\n");
            actionsBuilder.OpenComponent<MudButton>(21);
            actionsBuilder.AddAttribute(22, "Variant", Variant.Filled);
            actionsBuilder.AddAttribute(23, "Color", Color.Dark);
            actionsBuilder.AddAttribute(24, "Size", Size.Medium);
            actionsBuilder.AddAttribute(25, "ButtonType", ButtonType.Button);
            actionsBuilder.AddAttribute(26, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseWithNo));
            actionsBuilder.AddAttribute(27, "ChildContent", (RenderFragment)(textBuilder =>
            {
                textBuilder.AddContent(28, NoText);
            }));
            actionsBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
