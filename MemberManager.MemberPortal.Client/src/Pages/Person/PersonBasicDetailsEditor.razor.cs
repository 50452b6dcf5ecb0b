/*
 * Lets a signed-in member view and edit their own profile, gated by a feature flag in the shared
 * app state. On initialization the page loads the logged-in person into the `model` field; the
 * hand-written render tree then binds that same instance to an EditForm and to every field. Only
 * preferred name, gender, the two phone numbers and the SMS consent switch are editable; names,
 * birth date, email and address are shown read-only, with an error-coloured placeholder when
 * missing. Save validates through the captured EditForm reference, converts the model to an update
 * DTO, stores the server's result in AppState and returns to the profile page.
 */
using System.Linq.Expressions;
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Blazor.Shared.Components.EditorComponents;
using MemberManager.Common;
using MemberManager.Data.DataContracts.Person;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Person;

[Authorize]
[Route("/my-profile/edit")]
public partial class PersonBasicDetailsEditor : MemberPortalComponentBase
{
    /// <summary>
    /// Starts as an empty instance so the render methods can read its properties before the load
    /// finishes; it is replaced wholesale once the person arrives, and the next render passes the
    /// new instance to the EditForm as its Model.
    /// </summary>
    private PersonDto model = new();
    /// <summary>
    /// Filled by the reference capture in BuildEditForm after the form first renders, and read by
    /// SavePersonDetailsAsync to reach the form's EditContext.
    /// </summary>
    private Microsoft.AspNetCore.Components.Forms.EditForm personEditForm;

    /// <summary>
    /// Runs once: check the flag, set breadcrumbs, load with the loading state on, then mark the
    /// initial load complete so BuildFormContent starts rendering the field grid.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        // When the payment feature is off, the page redirects and returns before loading;
        // SetInitialLoadComplete is never reached, so no fields are rendered.
        if (!AppState.FeatureConfiguration.IsPaymentEnabled)
        {
            RedirectToHome();
            return;
        }
        SetBreadcrumbs(new BreadcrumbItem("My Profile", "/my-profile"), new BreadcrumbItem("Edit Profile", null, true));
        SetLoadingActive();

        await LoadPersonBasicDetailsAsync();

        SetLoadingInactive();
        SetInitialLoadComplete();
    }

    private async Task LoadPersonBasicDetailsAsync()
    {
        // Replaces the whole model object rather than copying values into the existing one.
        model = await PersonClient.GetLoggedInPersonAsync();
    }

    /// <summary>
    /// Invoked from the Save button's OnClick, not from an EditForm submit callback, so it
    /// validates the form itself before calling the server.
    /// </summary>
    private async Task SavePersonDetailsAsync()
    {
        // Runs the data annotation validators against the current model and displays any messages.
        // If EditContext is null, `null != true` is true, so the method returns without saving,
        // the same as a failed validation.
        if (personEditForm.EditContext?.Validate() != true)
        {
            return;
        }

        // The update DTO is built from the edited model; the read-only fields shown on this page
        // travel in whatever form FromDto gives them.
        var person = PersonMemberUpdateDto.FromDto(model);

        SetLoadingActive();
        // The person returned by the server, not the local model, becomes the shared AppState
        // person, so other pages see what the server stored.
        AppState.Person = await PersonClient.UpdatePersonAsync(person);
        SetLoadingInactive();

        ToastService.ShowSuccess("Profile updated successfully");
        // Navigating to the profile page happens after the success toast, and only once the update
        // call has completed.
        Navigation.NavigateTo("/my-profile");
    }

    private void Cancel()
    {
        Navigation.NavigateTo("/my-profile");
    }

    /// <summary>
    /// Builds the page by hand: a title, then an ErrorBoundary wrapping the whole form. Sequence
    /// numbers are fixed literals, so the renderer can match frames between renders; they must not
    /// be computed at runtime.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TitleComponent>(0);
        builder.AddComponentParameter(1, "PrimaryTitleText", "My Profile");
        builder.CloseComponent();

        builder.OpenComponent<ErrorBoundary>(3);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)BuildEditForm);
        // Any exception caught by the boundary is rendered through RenderErrorContent in place of
        // the form.
        builder.AddAttribute(245, "ErrorContent", (RenderFragment<Exception>)(thrownError => RenderErrorContent(thrownError)));
        // Stores the boundary instance in the inherited ComponentErrorBoundary property after it
        // is created.
        builder.AddComponentReferenceCapture(250, value => ComponentErrorBoundary = (ErrorBoundary)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// The form binds to `model` at render time, so it picks up the instance loaded in
    /// OnInitializedAsync on the next render.
    /// </summary>
    private void BuildEditForm(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EditForm>(5);
        builder.AddComponentParameter(6, "Model", model);
        // EditForm has no parameter with this name, so it is captured as an unmatched attribute
        // and written onto the rendered form element.
        builder.AddComponentParameter(7, "autocomplete", "no-chrome-go-away");
        // The EditContext argument is ignored; the content reads and writes `model` directly,
        // which is the same object the form's EditContext was built from.
        builder.AddAttribute(8, "ChildContent", (RenderFragment<EditContext>)(context => BuildFormContent));
        // The assignment happens after render, so personEditForm is unset before the first render
        // completes.
        builder.AddComponentReferenceCapture(244, value => personEditForm = (EditForm)value);
        builder.CloseComponent();
    }

    private void BuildFormContent(RenderTreeBuilder builder)
    {
        // The loading indicator is rendered on every pass, before and after the initial load,
        // driven by IsLoading.
        builder.OpenComponent<LoadingIndicator>(9);
        builder.AddComponentParameter(10, "IsLoading", IsLoading);
        builder.CloseComponent();

        // Validates data annotations on the model, including nested complex objects such as the
        // phone number DTOs if they are marked for complex validation, and feeds results to the
        // ValidationMessage components.
        builder.OpenComponent<ObjectGraphDataAnnotationsValidator>(12);
        builder.CloseComponent();

        // Holds back the field grid until the load completes, so the empty placeholder model is
        // never shown as the member's data.
        if (IsInitialLoadingCompleted)
        {
            builder.OpenComponent<MudGrid>(13);
            builder.AddComponentParameter(14, "Class", "flex-column");
            builder.AddComponentParameter(15, "Spacing", 2);
            builder.AddAttribute(16, "ChildContent", (RenderFragment)BuildSections);
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Four stacked grid items: basic info, address, contact, then actions. Each spans full width
    /// at md and eight of twelve columns at lg.
    /// </summary>
    private void BuildSections(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudItem>(17);
        builder.AddComponentParameter(18, "md", 12);
        builder.AddComponentParameter(19, "lg", 8);
        builder.AddAttribute(20, "ChildContent", (RenderFragment)BuildBasicInfoCard);
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(133);
        builder.AddComponentParameter(134, "md", 12);
        builder.AddComponentParameter(135, "lg", 8);
        builder.AddAttribute(136, "ChildContent", (RenderFragment)BuildAddressCard);
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(160);
        builder.AddComponentParameter(161, "md", 12);
        builder.AddComponentParameter(162, "lg", 8);
        builder.AddAttribute(163, "ChildContent", (RenderFragment)BuildContactCard);
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(210);
        // This item uses xs rather than md, so the action bar is full width from the smallest
        // breakpoint up to lg.
        builder.AddComponentParameter(211, "xs", 12);
        builder.AddComponentParameter(212, "lg", 8);
        builder.AddComponentParameter(213, "Class", "mb-3");
        builder.AddAttribute(214, "ChildContent", (RenderFragment)BuildActions);
        builder.CloseComponent();
    }

    /// <summary>
    /// Card with a heading and a note that fields not editable here must be changed by contacting
    /// the lodge, followed by the basic info fields.
    /// </summary>
    private void BuildBasicInfoCard(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudCard>(21);
        builder.AddComponentParameter(22, "Elevation", 6);
        builder.AddAttribute(23, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<MudCardHeader>(24);
            // The header content goes in CardHeaderContent here, while the address and contact
            // cards use ChildContent on their headers.
            card.AddAttribute(25, "CardHeaderContent", (RenderFragment)(header =>
            {
                header.OpenComponent<MudText>(26);
                header.AddComponentParameter(27, "Typo", Typo.h6);
                header.AddAttribute(28, "ChildContent", (RenderFragment)(title => title.AddContent(29, "Basic Info")));
                header.CloseComponent();

                header.OpenComponent<MudText>(31);
                header.AddComponentParameter(32, "Typo", Typo.body1);
                header.AddAttribute(33, "ChildContent", (RenderFragment)(text =>
                    text.AddContent(34, "If any other information requires updating that can't be edited on this screen, please contact the lodge.")));
                header.CloseComponent();
            }));
            card.CloseComponent();

            card.OpenComponent<MudCardContent>(36);
            card.AddAttribute(37, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudGrid>(38);
                content.AddAttribute(39, "ChildContent", (RenderFragment)BuildBasicInfoFields);
                content.CloseComponent();
            }));
            card.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Six fields in a grid: first, middle and last name and birth date are read-only displays,
    /// while preferred name and gender are two-way bound to the model.
    /// </summary>
    private void BuildBasicInfoFields(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudItem>(40);
        builder.AddComponentParameter(41, "xs", 6);
        builder.AddComponentParameter(42, "sm", 4);
        builder.AddAttribute(43, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<LabelWithDataDisplay>(44);
            item.AddComponentParameter(45, "LabelText", "First Name");
            item.AddComponentParameter(46, "DataText", model.FirstName);
            // A null first name is shown as "Missing data" in the error colour; last name and
            // birth date follow the same rule.
            item.AddComponentParameter(47, "ShowWarningColorWhenNull", true);
            item.AddComponentParameter(48, "WarningColor", Color.Error);
            item.AddComponentParameter(49, "NullDataText", "Missing data");
            item.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(51);
        builder.AddComponentParameter(52, "xs", 6);
        builder.AddComponentParameter(53, "sm", 4);
        builder.AddAttribute(54, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<LabelWithDataDisplay>(55);
            item.AddComponentParameter(56, "LabelText", "Middle Name");
            item.AddComponentParameter(57, "DataText", model.MiddleName);
            // A missing middle name shows as blank with no warning, since it is optional.
            item.AddComponentParameter(58, "NullDataText", string.Empty);
            item.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(60);
        builder.AddComponentParameter(61, "xs", 6);
        builder.AddComponentParameter(62, "sm", 4);
        builder.AddAttribute(63, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<LabelWithDataDisplay>(64);
            item.AddComponentParameter(65, "LabelText", "Last Name");
            item.AddComponentParameter(66, "DataText", model.LastName);
            item.AddComponentParameter(67, "ShowWarningColorWhenNull", true);
            item.AddComponentParameter(68, "WarningColor", Color.Error);
            item.AddComponentParameter(69, "NullDataText", "Missing data");
            item.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(71);
        builder.AddComponentParameter(72, "xs", 6);
        builder.AddComponentParameter(73, "sm", 4);
        builder.AddAttribute(74, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<MudTextField<string>>(75);
            item.AddComponentParameter(76, "Label", "Preferred Name");
            item.AddComponentParameter(77, "autocomplete", "no-chrome-go-away");
            item.AddComponentParameter(78, "Value", model.PreferredName);
            // Writes the typed value straight back into the model; the EditForm's EditContext is
            // the one that tracks changes for validation.
            item.AddComponentParameter(79, "ValueChanged", EventCallback.Factory.Create<string>(this, value => model.PreferredName = value));
            item.CloseComponent();

            item.OpenComponent<ValidationMessage<string>>(81);
            // The expression must point at the same model instance passed to EditForm, or the
            // field identifier will not match and no message will appear.
            item.AddComponentParameter(82, "For", (Expression<Func<string>>)(() => model.PreferredName));
            item.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(84);
        builder.AddComponentParameter(85, "xs", 12);
        // Gender takes the full row on extra-small screens; the other fields take half.
        builder.AddComponentParameter(86, "sm", 4);
        builder.AddAttribute(87, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<MudSelect<string>>(88);
            item.AddComponentParameter(89, "Label", "Gender");
            // Bound to a fixed list of five options whose stored value equals the displayed text.
            // A model value not in the list would still be held in the bound Value.
            item.AddComponentParameter(91, "Value", model.Gender);
            item.AddComponentParameter(92, "ValueChanged", EventCallback.Factory.Create<string>(this, value => model.Gender = value));
            item.AddAttribute(93, "ChildContent", (RenderFragment)(options =>
            {
                options.OpenComponent<MudSelectItem<string>>(94);
                options.AddComponentParameter(95, "Value", "Male");
                options.AddAttribute(96, "ChildContent", (RenderFragment)(option => option.AddContent(97, "Male")));
                options.CloseComponent();

                options.OpenComponent<MudSelectItem<string>>(99);
                options.AddComponentParameter(100, "Value", "Female");
                options.AddAttribute(101, "ChildContent", (RenderFragment)(option => option.AddContent(102, "Female")));
                options.CloseComponent();

                options.OpenComponent<MudSelectItem<string>>(104);
                options.AddComponentParameter(105, "Value", "Non-Binary");
                options.AddAttribute(106, "ChildContent", (RenderFragment)(option => option.AddContent(107, "Non-Binary")));
                options.CloseComponent();

                options.OpenComponent<MudSelectItem<string>>(109);
                options.AddComponentParameter(110, "Value", "Two-Spirit");
                options.AddAttribute(111, "ChildContent", (RenderFragment)(option => option.AddContent(112, "Two-Spirit")));
                options.CloseComponent();

                options.OpenComponent<MudSelectItem<string>>(114);
                options.AddComponentParameter(115, "Value", "Prefer Not to Say");
                options.AddAttribute(116, "ChildContent", (RenderFragment)(option => option.AddContent(117, "Prefer Not to Say")));
                options.CloseComponent();
            }));
            item.CloseComponent();

            item.OpenComponent<ValidationMessage<string>>(119);
            item.AddComponentParameter(120, "For", (Expression<Func<string>>)(() => model.Gender));
            item.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(122);
        builder.AddComponentParameter(123, "xs", 6);
        builder.AddComponentParameter(124, "sm", 4);
        builder.AddAttribute(125, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<LabelWithDataDisplay>(126);
            item.AddComponentParameter(127, "LabelText", "Date of Birth");
            // Formatted with the abbreviated month name and the current culture; a null birth date
            // yields null, which triggers the missing-data warning.
            item.AddComponentParameter(128, "DataText", model.BirthDate?.ToString("MMM d, yyyy"));
            item.AddComponentParameter(129, "ShowWarningColorWhenNull", true);
            item.AddComponentParameter(130, "WarningColor", Color.Error);
            item.AddComponentParameter(131, "NullDataText", "Missing data");
            item.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Read-only address card; the address is rendered over several lines and flagged as missing
    /// data when null.
    /// </summary>
    private void BuildAddressCard(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudCard>(137);
        builder.AddComponentParameter(138, "Elevation", 6);
        builder.AddAttribute(139, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<MudCardHeader>(140);
            card.AddAttribute(141, "ChildContent", (RenderFragment)(header =>
            {
                header.OpenComponent<MudText>(142);
                header.AddComponentParameter(143, "Typo", Typo.h6);
                header.AddAttribute(144, "ChildContent", (RenderFragment)(title => title.AddContent(145, "Address")));
                header.CloseComponent();
            }));
            card.CloseComponent();

            card.OpenComponent<MudCardContent>(147);
            card.AddAttribute(148, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudGrid>(149);
                content.AddAttribute(150, "ChildContent", (RenderFragment)(grid =>
                {
                    grid.OpenComponent<MudItem>(151);
                    grid.AddAttribute(152, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<AddressDisplay>(153);
                        item.AddComponentParameter(154, "Address", model.Address);
                        item.AddComponentParameter(155, "DisplayOnSingleLine", false);
                        item.AddComponentParameter(156, "ShowWarningColorWhenNull", true);
                        item.AddComponentParameter(157, "WarningColor", Color.Error);
                        item.AddComponentParameter(158, "NullText", "Missing data");
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }));
                content.CloseComponent();
            }));
            card.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Contact card whose fields are stacked in a single column by the flex-column grid.
    /// </summary>
    private void BuildContactCard(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudCard>(164);
        builder.AddComponentParameter(165, "Elevation", 6);
        builder.AddAttribute(166, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<MudCardHeader>(167);
            card.AddAttribute(168, "ChildContent", (RenderFragment)(header =>
            {
                header.OpenComponent<MudText>(169);
                header.AddComponentParameter(170, "Typo", Typo.h6);
                header.AddAttribute(171, "ChildContent", (RenderFragment)(title => title.AddContent(172, "Contact Info")));
                header.CloseComponent();
            }));
            card.CloseComponent();

            card.OpenComponent<MudCardContent>(174);
            card.AddAttribute(175, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudGrid>(176);
                content.AddComponentParameter(177, "Class", "flex-column");
                content.AddAttribute(178, "ChildContent", (RenderFragment)BuildContactFields);
                content.CloseComponent();
            }));
            card.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void BuildContactFields(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudItem>(179);
        builder.AddAttribute(180, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<LabelWithDataDisplay>(181);
            item.AddComponentParameter(182, "LabelText", "Email");
            // Email is display-only here, with the same missing-data warning as the required name
            // fields.
            item.AddComponentParameter(183, "DataText", model.EmailAddress);
            item.AddComponentParameter(184, "ShowWarningColorWhenNull", true);
            item.AddComponentParameter(185, "WarningColor", Color.Error);
            item.AddComponentParameter(186, "NullDataText", "Missing data");
            item.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(188);
        builder.AddAttribute(189, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<PhoneNumberEditor>(190);
            item.AddComponentParameter(191, "LabelText", "Primary Number");
            item.AddComponentParameter(192, "PhoneNumber", model.PrimaryPhoneNumber);
            // The editor reports a whole PhoneNumberDto, which replaces the model's primary number
            // object rather than updating its parts.
            item.AddComponentParameter(193, "PhoneNumberChanged", EventCallback.Factory.Create<PhoneNumberDto>(this, value => model.PrimaryPhoneNumber = value));
            item.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(195);
        builder.AddAttribute(196, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<PhoneNumberEditor>(197);
            item.AddComponentParameter(198, "LabelText", "Alternate Number");
            item.AddComponentParameter(199, "PhoneNumber", model.SecondaryPhoneNumber);
            // The alternate number is wired the same way as the primary, but to
            // SecondaryPhoneNumber.
            item.AddComponentParameter(200, "PhoneNumberChanged", EventCallback.Factory.Create<PhoneNumberDto>(this, value => model.SecondaryPhoneNumber = value));
            item.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(202);
        builder.AddAttribute(203, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<MudSwitch<bool>>(204);
            item.AddComponentParameter(205, "Color", Color.Primary);
            item.AddComponentParameter(206, "Label", "I consent to receive SMS notifications relating to my job dispatches and dues.");
            item.AddComponentParameter(207, "Value", model.IsOptingInForSmsNotifications);
            // The switch writes the SMS consent flag straight into the model; it is saved only
            // when Save succeeds.
            item.AddComponentParameter(208, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => model.IsOptingInForSmsNotifications = value));
            item.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Right-aligned Save and Cancel buttons, both disabled while IsLoading is true, which blocks
    /// repeat clicks during an update.
    /// </summary>
    private void BuildActions(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudPaper>(215);
        builder.AddComponentParameter(216, "Elevation", 6);
        builder.AddComponentParameter(217, "Class", "pa-5 mud-width-full");
        builder.AddAttribute(218, "ChildContent", (RenderFragment)(paper =>
        {
            paper.OpenComponent<MudGrid>(219);
            paper.AddComponentParameter(220, "Justify", Justify.FlexEnd);
            paper.AddComponentParameter(221, "Spacing", 1);
            paper.AddAttribute(222, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(223);
                grid.AddAttribute(224, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudButton>(225);
                    // As a submit button inside the EditForm it also triggers the form's own
                    // submit handling; the save itself is performed by the OnClick callback below.
                    item.AddComponentParameter(226, "ButtonType", ButtonType.Submit);
                    item.AddComponentParameter(227, "Color", Color.Success);
                    item.AddComponentParameter(228, "Disabled", IsLoading);
                    item.AddComponentParameter(229, "Variant", Variant.Filled);
                    item.AddComponentParameter(230, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SavePersonDetailsAsync));
                    item.AddAttribute(231, "ChildContent", (RenderFragment)(label => label.AddContent(232, "Save")));
                    item.CloseComponent();
                }));
                grid.CloseComponent();

                grid.OpenComponent<MudItem>(234);
                grid.AddAttribute(235, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudButton>(236);
                    item.AddComponentParameter(237, "Variant", Variant.Filled);
                    item.AddComponentParameter(238, "ButtonType", ButtonType.Button);
                    item.AddComponentParameter(239, "Color", Color.Dark);
                    item.AddComponentParameter(240, "Disabled", IsLoading);
                    // Cancel leaves without saving; edits to the model stay in memory only and are
                    // replaced on the next load.
                    item.AddComponentParameter(241, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                    item.AddAttribute(242, "ChildContent", (RenderFragment)(label => label.AddContent(243, "Cancel")));
                    item.CloseComponent();
                }));
                grid.CloseComponent();
            }));
            paper.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
