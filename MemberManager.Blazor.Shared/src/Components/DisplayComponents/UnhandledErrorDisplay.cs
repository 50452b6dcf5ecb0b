/*
 * Renders an error panel from injected display options and an exception: a title, an optional
 * caption and the exception message inside an error alert, followed by a button that invokes the
 * caller's recovery action. BuildRenderTree chooses the layout from IsModal, handing the same two
 * builder methods either to the dialog as its content and action fragments or calling them
 * directly in order, so both layouts show the same content.
 */
using MemberManager.Blazor.Shared.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.DisplayComponents
{
    /// <summary>
    /// Error content of an ErrorBoundary: the configured title and caption above the error's
    /// message, and a button that runs the recovery action. In a dialog it renders as the dialog.
    /// </summary>
    public class UnhandledErrorDisplay : ComponentBase
    {
        #region properties
        /// <summary>
        /// The options must be registered for injection; TitleText is always rendered, while
        /// CaptionText only appears when it is not null.
        /// </summary>
        [Inject] private UnhandledErrorDisplayOptions Options { get; set; } = default!;
        [Parameter] public Exception? Exception { get; set; }
        [Parameter] public bool IsModal { get; set; }
        [Parameter] public Action? RecoveryAction { get; set; }
        #endregion properties

        #region rendering
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The return after closing the dialog keeps the alert and button from being built a
            // second time outside it.
            if (IsModal)
            {
                builder.OpenComponent<MudDialog>(0);
                builder.AddAttribute(1, "DialogContent", (RenderFragment)BuildErrorAlert);
                builder.AddAttribute(2, "DialogActions", (RenderFragment)BuildRecoveryButton);
                builder.CloseComponent();
                return;
            }

            // Outside a dialog the alert comes first and the button below it, both written
            // straight into this component's output.
            BuildErrorAlert(builder);
            BuildRecoveryButton(builder);
        }

        private void BuildErrorAlert(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudAlert>(10);
            builder.AddComponentParameter(11, "Severity", Severity.Error);
            builder.AddAttribute(12, "ChildContent", (RenderFragment)(alertBuilder =>
            {
                alertBuilder.OpenComponent<MudText>(13);
                alertBuilder.AddComponentParameter(14, "Typo", Typo.h6);
                alertBuilder.AddAttribute(15, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(16, Options.TitleText)));
                alertBuilder.CloseComponent();
                // Only null skips the caption; an empty string still renders an empty caption
                // line.
                if (Options.CaptionText is not null)
                {
                    alertBuilder.OpenComponent<MudText>(17);
                    alertBuilder.AddComponentParameter(18, "Typo", Typo.caption);
                    alertBuilder.AddAttribute(19, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(20, Options.CaptionText)));
                    alertBuilder.CloseComponent();
                }
                alertBuilder.OpenComponent<MudText>(21);
                alertBuilder.AddComponentParameter(22, "Typo", Typo.body2);
                // The null-conditional access means a missing Exception renders an empty message
                // line instead of throwing.
                alertBuilder.AddAttribute(23, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(24, Exception?.Message)));
                alertBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void BuildRecoveryButton(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudButton>(30);
            builder.AddComponentParameter(31, "Variant", Variant.Filled);
            builder.AddComponentParameter(32, "Color", Color.Primary);
            builder.AddComponentParameter(33, "Class", "mt-2");
            // With no RecoveryAction the button does nothing; the callback is created with this
            // component as receiver, so the component re-renders after each click.
            builder.AddAttribute(34, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RecoveryAction?.Invoke()));
            builder.AddAttribute(35, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(36, "Try again")));
            builder.CloseComponent();
        }
        #endregion rendering
    }
}
