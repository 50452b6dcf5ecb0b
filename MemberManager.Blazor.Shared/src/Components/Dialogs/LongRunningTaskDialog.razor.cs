/*
 * Shows a blocking "Working..." dialog with a circular progress indicator, wrapped in an
 * ErrorBoundary. If a child component throws, the boundary replaces the dialog with an
 * UnhandledErrorDisplay in modal mode. Its recovery action resets the boundary through the
 * captured reference, so the dialog content renders again.
 */
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.Dialogs;

public class LongRunningTaskDialog : MemberManagerComponentBase
{
    /// <summary>
    /// The reference capture fills this field after the boundary first renders, so it is null until
    /// then.
    /// </summary>
    protected ErrorBoundary? ComponentErrorBoundary;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ErrorBoundary>(0);
        builder.AddAttribute(1, "ErrorContent", (RenderFragment<Exception>)(thrownError => errorBuilder =>
        {
            errorBuilder.OpenComponent<UnhandledErrorDisplay>(2);
            errorBuilder.AddComponentParameter(3, "Exception", thrownError);
            errorBuilder.AddComponentParameter(4, "IsModal", true);
            // The display gets a plain delegate rather than an EventCallback, so recovery calls
            // RecoverFromError directly.
            errorBuilder.AddComponentParameter(5, "RecoveryAction", (Action)RecoverFromError);
            errorBuilder.CloseComponent();
        }));
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenComponent<MudDialog>(7);
            contentBuilder.AddAttribute(8, "TitleContent", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.OpenComponent<MudText>(9);
                titleBuilder.AddComponentParameter(10, "Typo", Typo.h4);
                titleBuilder.AddAttribute(11, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(12, "Working...")));
                titleBuilder.CloseComponent();
            }));
            contentBuilder.AddAttribute(13, "DialogContent", (RenderFragment)(dialogBuilder =>
            {
                dialogBuilder.OpenComponent<LoadingIndicator>(14);
                dialogBuilder.AddComponentParameter(15, "IsLoading", true);
                dialogBuilder.AddComponentParameter(16, "LoadingText", "This may take some time to complete. Please wait...");
                dialogBuilder.AddComponentParameter(17, "LoadingTextTypo", Typo.h5);
                dialogBuilder.AddComponentParameter(18, "UseCircularProgress", true);
                dialogBuilder.CloseComponent();
            }));
            // The empty actions fragment leaves the dialog with no button the user could press to
            // dismiss it.
            contentBuilder.AddAttribute(19, "DialogActions", (RenderFragment)(actionsBuilder => { }));
            contentBuilder.CloseComponent();
        }));
        // The capture sits after the boundary's attributes and before it closes, and it stores the
        // live boundary instance that RecoverFromError needs.
        builder.AddComponentReferenceCapture(20, value => ComponentErrorBoundary = (ErrorBoundary)value);
        builder.CloseComponent();
    }
    
    protected void RecoverFromError()
    {
        // The null-conditional call does nothing if the boundary has not been captured yet.
        ComponentErrorBoundary?.Recover();
    }
}
