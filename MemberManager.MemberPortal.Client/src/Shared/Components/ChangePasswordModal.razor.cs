/*
 * A Blazor modal dialog that lets the signed-in member set a new password. BuildRenderTree wraps
 * an EditForm, bound to a single ChangePasswordModel, in an ErrorBoundary. Inside the form, a
 * MudDialog shows a new-password editor and a confirmation field, each with its own validation
 * message, followed by Update and Cancel buttons. Rendering stores references to the form and the
 * boundary in ModalEditForm and ComponentErrorBoundary. UpdatePasswordAsync uses that stored form
 * to validate before it sends the model to the current-user client, and IsLoading disables every
 * input and button while the request is in flight.
 */
using MemberManager.Blazor.Shared.Components.EditorComponents;
using MemberManager.Data.DataContracts;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Shared.Components;

public partial class ChangePasswordModal : MemberPortalModalComponentBase
{
    /// <summary>
    /// This one instance is the EditForm's model, the target of both fields' ValueChanged callbacks
    /// and the payload sent by UpdatePasswordAsync, so it holds whatever the user has typed.
    /// </summary>
    private ChangePasswordModel model = new();

    /// <summary>
    /// Set by dependency injection before the component is used; the null! only silences the
    /// nullable warning.
    /// </summary>
    [Inject]
    private ICurrentUserClient CurrentUserClient { get; set; } = null!;

    private async Task UpdatePasswordAsync()
    {
        // Validate runs every registered validator and returns false if any message exists. A null
        // EditContext makes the expression null, which also fails the != true test, so the request
        // is never sent unvalidated.
        if (ModalEditForm.EditContext?.Validate() != true) return;

        SetLoadingActive();

        // If this call throws, none of the following steps run: the loading state is not cleared,
        // the dialog stays open and no success message appears.
        await CurrentUserClient.UpdateCurrentUserPasswordAsync(model);

        SetLoadingInactive();

        // The dialog closes before the message box is shown, and awaiting ShowMessageBox means
        // this method finishes only after the user presses OK.
        Close();

        await DialogService.ShowMessageBox("Password Changed", $"Password was changed successfully.", yesText: "OK");
    }

    /// <summary>
    /// The render tree is built by hand. Each sequence number must be a fixed literal for its
    /// position so the renderer can match frames between renders. Gaps between the numbers are
    /// allowed, but the numbers should keep increasing within a builder.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ErrorBoundary>(0);
        // When a descendant throws, the boundary replaces the form with whatever
        // RenderErrorContent builds from the caught exception.
        builder.AddAttribute(1, "ErrorContent", (RenderFragment<Exception>)(thrownError => RenderErrorContent(thrownError)));
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(formBuilder =>
        {
            formBuilder.OpenComponent<EditForm>(7);
            formBuilder.AddComponentParameter(8, "Model", model);
            // EditForm does not declare this as a parameter, so it is captured as an unmatched
            // attribute and written onto the rendered form element.
            formBuilder.AddComponentParameter(9, "autocomplete", "no-chrome-go-away");
            // The form's EditContext arrives as formContext but goes unused here.
            // UpdatePasswordAsync reaches the same context through the captured ModalEditForm
            // instead.
            formBuilder.AddAttribute(10, "ChildContent", (RenderFragment<EditContext>)(formContext => dialogBuilder =>
            {
                dialogBuilder.OpenComponent<MudDialog>(11);
                dialogBuilder.AddAttribute(12, "TitleContent", (RenderFragment)(titleBuilder =>
                {
                    titleBuilder.OpenComponent<MudText>(13);
                    titleBuilder.AddComponentParameter(14, "Typo", Typo.h4);
                    titleBuilder.AddAttribute(15, "ChildContent", (RenderFragment)(textBuilder =>
                    {
                        textBuilder.AddContent(16, "Change Password");
                    }));
                    titleBuilder.CloseComponent();
                }));
                dialogBuilder.AddAttribute(17, "DialogContent", (RenderFragment)(contentBuilder =>
                {
                    // The validator needs the EditForm's cascading EditContext, so it must stay
                    // inside the form. It supplies the data-annotation checks, including those on
                    // nested objects, that the Validate call relies on.
                    contentBuilder.OpenComponent<ObjectGraphDataAnnotationsValidator>(18);
                    contentBuilder.CloseComponent();
                    contentBuilder.OpenComponent<MudPaper>(20);
                    contentBuilder.AddComponentParameter(21, "Elevation", 3);
                    contentBuilder.AddComponentParameter(22, "Class", "pa-3 mud-height-full");
                    contentBuilder.AddAttribute(23, "ChildContent", (RenderFragment)(paperBuilder =>
                    {
                        paperBuilder.OpenComponent<MudGrid>(24);
                        paperBuilder.AddComponentParameter(25, "Class", "flex-column");
                        paperBuilder.AddAttribute(26, "ChildContent", (RenderFragment)(gridBuilder =>
                        {
                            gridBuilder.OpenComponent<MudItem>(27);
                            gridBuilder.AddAttribute(28, "ChildContent", (RenderFragment)(itemBuilder =>
                            {
                                itemBuilder.OpenComponent<PasswordEditor>(29);
                                itemBuilder.AddComponentParameter(30, "Label", "New Password");
                                itemBuilder.AddComponentParameter(31, "Caption", "Provide a new password.");
                                // IsLoading is read again on every render, so the field re-enables
                                // as soon as a render happens after loading ends.
                                itemBuilder.AddComponentParameter(32, "Disabled", IsLoading);
                                itemBuilder.AddComponentParameter(33, "Value", model.NewPassword);
                                // Value and ValueChanged together form a hand-built two-way
                                // binding. Without this callback, typed text would never reach
                                // model.NewPassword.
                                itemBuilder.AddComponentParameter(34, "ValueChanged", EventCallback.Factory.Create<string>(this, value => model.NewPassword = value));
                                itemBuilder.CloseComponent();
                                itemBuilder.OpenComponent<ValidationMessage<string>>(36);
                                // The expression names the field, so this message shows only the
                                // errors recorded against model.NewPassword.
                                itemBuilder.AddComponentParameter(37, "For", (System.Linq.Expressions.Expression<Func<string>>)(() => model.NewPassword));
                                itemBuilder.CloseComponent();
                            }));
                            gridBuilder.CloseComponent();
                            gridBuilder.OpenComponent<MudItem>(39);
                            gridBuilder.AddAttribute(40, "ChildContent", (RenderFragment)(itemBuilder =>
                            {
                                itemBuilder.OpenComponent<MudTextField<string>>(41);
                                itemBuilder.AddComponentParameter(42, "Label", "Confirm Password");
                                itemBuilder.AddComponentParameter(43, "Disabled", IsLoading);
                                itemBuilder.AddComponentParameter(44, "Value", model.ConfirmPassword);
                                // Same manual binding as the new-password field, writing into
                                // model.ConfirmPassword.
                                itemBuilder.AddComponentParameter(45, "ValueChanged", EventCallback.Factory.Create<string>(this, value => model.ConfirmPassword = value));
                                itemBuilder.CloseComponent();
                                itemBuilder.OpenComponent<ValidationMessage<string>>(47);
                                itemBuilder.AddComponentParameter(48, "For", (System.Linq.Expressions.Expression<Func<string>>)(() => model.ConfirmPassword));
                                itemBuilder.CloseComponent();
                            }));
                            gridBuilder.CloseComponent();
                        }));
                        paperBuilder.CloseComponent();
                    }));
                    contentBuilder.CloseComponent();
                }));
                dialogBuilder.AddAttribute(49, "DialogActions", (RenderFragment)(actionsBuilder =>
                {
                    actionsBuilder.OpenComponent<MudButton>(50);
                    actionsBuilder.AddComponentParameter(51, "ButtonType", ButtonType.Button);
                    actionsBuilder.AddComponentParameter(52, "Variant", Variant.Filled);
                    actionsBuilder.AddComponentParameter(53, "Color", Color.Success);
                    // This is a plain button rather than a submit button, so the EditForm's submit
                    // handling is bypassed; validation happens only through the explicit Validate
                    // call.
                    actionsBuilder.AddComponentParameter(54, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, UpdatePasswordAsync));
                    actionsBuilder.AddComponentParameter(55, "Disabled", IsLoading);
                    actionsBuilder.AddAttribute(56, "ChildContent", (RenderFragment)(textBuilder =>
                    {
                        textBuilder.AddContent(57, "Update");
                    }));
                    actionsBuilder.CloseComponent();
                    actionsBuilder.OpenComponent<MudButton>(59);
                    actionsBuilder.AddComponentParameter(60, "ButtonType", ButtonType.Button);
                    actionsBuilder.AddComponentParameter(61, "Variant", Variant.Filled);
                    actionsBuilder.AddComponentParameter(62, "Color", Color.Dark);
                    actionsBuilder.AddComponentParameter(63, "Disabled", IsLoading);
                    // Cancel closes the dialog without any request. The typed values stay in model
                    // for as long as this component instance lives.
                    actionsBuilder.AddComponentParameter(64, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Close()));
                    actionsBuilder.AddAttribute(65, "ChildContent", (RenderFragment)(textBuilder =>
                    {
                        textBuilder.AddContent(66, "Cancel");
                    }));
                    actionsBuilder.CloseComponent();
                }));
                dialogBuilder.CloseComponent();
            }));
            // The capture must come after the component's attributes and before CloseComponent. It
            // assigns ModalEditForm once the form instance exists, and UpdatePasswordAsync depends
            // on that assignment.
            formBuilder.AddComponentReferenceCapture(67, value => ModalEditForm = (EditForm)value);
            formBuilder.CloseComponent();
        }));
        // This stores the boundary instance in ComponentErrorBoundary, following the same ordering
        // rule as the form capture above.
        builder.AddComponentReferenceCapture(68, value => ComponentErrorBoundary = (ErrorBoundary)value);
        builder.CloseComponent();
    }
}
