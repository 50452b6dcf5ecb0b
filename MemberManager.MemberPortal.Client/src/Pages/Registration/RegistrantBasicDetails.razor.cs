/*
 * A Blazor page where a signed-in registrant fills in or edits their registration profile. On
 * initialization it loads the lodge lookup and the registrant record in parallel. When no record
 * exists it starts a fresh one with the account's email, and when the record is already submitted
 * it redirects to the profile view. The markup is built by hand with RenderTreeBuilder:
 * BuildRenderTree wraps the form in an ErrorBoundary, and small static helpers compose MudBlazor
 * cards, grids, items, headings, select items and validation messages, most of them opening a
 * region so sequence numbers can restart at zero. Field components write straight into the shared
 * model through ValueChanged callbacks. Saving validates the captured EditForm's context, posts
 * the model, stores the returned record in AppState and navigates to the profile view.
 */
using System.Linq.Expressions;
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Blazor.Shared.Components.EditorComponents;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Common;
using MemberManager.Common.Extensions;
using MemberManager.Data.DataContracts.Company;
using MemberManager.Data.DataContracts.Web;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Registration;

[Authorize]
[Route("/registration/my-details")]
public class RegistrantBasicDetails : MemberPortalComponentBase
{
    /// <summary>
    /// Passed as the autocomplete attribute on the form, the text fields and the registration
    /// intent select; the lodge select instead uses the base class's
    /// ChromeAutoCompleteOffAttributeDictionary.
    /// </summary>
    private const string AutoCompleteOff = "no-chrome-go-away";

    /// <summary>
    /// Each entry is both the value stored in model.Gender and the text shown in the gender select,
    /// so changing a label also changes the stored value.
    /// </summary>
    private static readonly string[] GenderOptions =
    {
        "Male",
        "Female",
        "Non-Binary",
        "Two-Spirit",
        "Prefer Not to Say"
    };

    /// <summary>
    /// Starts as an empty placeholder and is replaced by LoadRegistrantProfileAsync and again by
    /// the record returned from each save; form fields are not rendered until the initial load
    /// completes, so they bind to the loaded instance.
    /// </summary>
    private RegistrantDto model = new();
    /// <summary>
    /// Filled by the component reference capture in RenderRegistrationForm; SaveRegistrantAsync
    /// reads its EditContext, so the form must have rendered before a save can run.
    /// </summary>
    private EditForm registrantDetailsEditForm = null!;
    /// <summary>
    /// After LoadLookupsAsync this holds only lodges that are neither system companies nor
    /// archived.
    /// </summary>
    private IList<LodgeListItem> lodges = new List<LodgeListItem>();
    /// <summary>
    /// Drives the lodge switch; it is set from the loaded record and by HandleMemberOfLodgeChanged,
    /// while the lodge select itself is shown based on whether a lodge id is set.
    /// </summary>
    private bool isMemberOfAnotherLodge;

    protected override async Task OnInitializedAsync()
    {
        SetBreadcrumbs(new BreadcrumbItem("Registration Profile", null, true));

        SetLoadingActive();
        // Both loads run concurrently; an exception from either propagates out of this method
        // before the loading flags are changed, and the profile load may navigate away before
        // rendering finishes.
        await Task.WhenAll(LoadLookupsAsync(), LoadRegistrantProfileAsync());
        SetLoadingInactive();
        SetInitialLoadComplete();
    }

    private async Task LoadRegistrantProfileAsync()
    {
        var registrantProfile = await RegistrantClient.GetRegistrantRecordAsync();

        var b2CUser = await this.GetCurrentUser();

        // A null record means the user has not registered yet, so a new one is seeded with the
        // account's email address and a registration source; the email is later shown read-only in
        // the contact section.
        model = registrantProfile ?? new RegistrantDto
        {
            EmailAddress = b2CUser.GetB2CEmailAddress(),
            RegistrationSource = "Member Portal"
        };

        // Submitted profiles are not edited on this page; replace: true swaps out the current
        // history entry so Back does not return here.
        if (model.IsSubmitted)
        {
            Navigation.NavigateTo("registration/my-profile", replace: true);
            return;
        }

        // Restores the switch state for a record that was saved earlier with another lodge
        // selected.
        if (model.AlsoMemberOfLodgeCompanyId.HasValue)
        {
            isMemberOfAnotherLodge = true;
        }

        // Runs only for records that are not yet submitted, and before the model is shared through
        // AppState.
        model.Address.IsRequired = true;

        AppState.Registration = model;
    }

    private async Task LoadLookupsAsync()
    {
        var lodges = await LookupsClient.GetLodgesAsync();

        // Because system and archived lodges are filtered out here, HandleMemberOfLodgeChanged and
        // the lodge select only ever see active lodges.
        this.lodges = lodges.Where(l => !l.IsSystemCompany && !l.IsArchived)
                            .ToList();
    }

    private Task HandleMemberOfLodgeChanged(bool newValue)
    {
        isMemberOfAnotherLodge = newValue;
        // Turning the switch on preselects the first lodge, which also makes the lodge select
        // appear; with an empty lodge list the id stays null and the select stays hidden. Turning
        // it off clears the id so no other lodge is saved.
        model.AlsoMemberOfLodgeCompanyId = isMemberOfAnotherLodge
                                               ? lodges.FirstOrDefault()
                                                       ?.CompanyId
                                               : null;
        return Task.CompletedTask;
    }

    private async Task SaveRegistrantAsync()
    {
        // The Save button is a plain button, not a submit button, so validation runs here by hand;
        // a missing EditContext counts as invalid and nothing is saved.
        var formIsValid = registrantDetailsEditForm.EditContext is not null
                       && registrantDetailsEditForm.EditContext.Validate();

        if (!formIsValid) return;

        SetLoadingActive();
        // The record returned by the server replaces the model, so any values it sets flow back
        // into the form and into AppState.
        model = await RegistrantClient.UpdateRegistrationAsync(model);
        SetLoadingInactive();
        AppState.Registration = model;

        // The tracked event depends on the RegistrantId of the returned record: an empty Guid logs
        // a submission, and any other value logs an update.
        if (model.RegistrantId == Guid.Empty)
        {
            ApplicationInsights.TrackRegistrantProfileSubmitted();
        }
        else
        {
            ApplicationInsights.TrackRegistrantProfileUpdated();
        }

        ToastService.ShowSuccess("Profile saved successfully");
        // Unlike the redirect in LoadRegistrantProfileAsync, this navigation adds a new history
        // entry.
        Navigation.NavigateTo("registration/my-profile");
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TitleComponent>(0);
        builder.AddComponentParameter(1, "PrimaryTitleText", "Registration Profile");
        // The instruction text is passed as the title component's ActionButtons fragment.
        builder.AddAttribute(2, "ActionButtons", (RenderFragment)RenderTitleInstructions);
        builder.CloseComponent();

        builder.OpenComponent<ErrorBoundary>(3);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)RenderRegistrationForm);
        // The capture assigns the rendered boundary to the inherited ComponentErrorBoundary
        // member.
        builder.AddComponentReferenceCapture(5, value => ComponentErrorBoundary = (ErrorBoundary)value);
        builder.CloseComponent();
    }

    private static void RenderTitleInstructions(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudText>(0);
        builder.AddComponentParameter(1, "Typo", Typo.body1);
        builder.AddComponentParameter(2, "Class", "mb-3");
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(text => text.AddContent(0,
            "Please complete your registration profile. You are able to change any of the information supplied up until it's been submitted")));
        builder.CloseComponent();
    }

    private void RenderRegistrationForm(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EditForm>(0);
        builder.AddComponentParameter(1, "Model", model);
        builder.AddAttribute(2, "autocomplete", AutoCompleteOff);
        // The EditContext argument is ignored; fields bind to model directly, and the validation
        // messages use expressions on model, which EditForm resolves against the same instance
        // passed as Model.
        builder.AddAttribute(3, "ChildContent", (RenderFragment<EditContext>)(_ => RenderFormContent));
        builder.AddComponentReferenceCapture(4, value => registrantDetailsEditForm = (EditForm)value);
        builder.CloseComponent();
    }

    private void RenderFormContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<LoadingIndicator>(0);
        // The indicator and the validator render before the load check, so the spinner shows
        // during the initial load and the validator is registered with the EditContext from the
        // first render.
        builder.AddComponentParameter(1, "IsLoading", IsLoading);
        builder.CloseComponent();

        builder.OpenComponent<ObjectGraphDataAnnotationsValidator>(2);
        builder.CloseComponent();

        // Until the initial load completes, only the indicator and the validator render.
        if (!IsInitialLoadingCompleted) return;

        builder.OpenComponent<MudGrid>(3);
        builder.AddComponentParameter(4, "Class", "flex-column");
        builder.AddComponentParameter(5, "Spacing", 2);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(grid =>
        {
            // Each section sits in its own card, with the card index as its sequence number in the
            // grid fragment; the inner grid can use 0 because RenderGrid opens a region.
            RenderCard(grid, 0, null, "pa-5", card => RenderGrid(card, 0, null, RenderBasicInformation));
            RenderCard(grid, 1, null, "pa-5", card => RenderGrid(card, 0, null, RenderAddress));
            RenderCard(grid, 2, null, "pa-5", card => RenderGrid(card, 0, "flex-column", RenderContactInformation));
            RenderCard(grid, 3, null, "pa-5", card => RenderGrid(card, 0, null, RenderAdditionalInformation));
            // The action card has no inner grid, receives the fragment directly, and adds a bottom
            // margin to its item.
            RenderCard(grid, 4, "mb-3", "pa-5 mud-width-full", RenderActions);
        }));
        builder.CloseComponent();
    }

    private void RenderBasicInformation(RenderTreeBuilder builder)
    {
        RenderHeading(builder, 0, "Basic Information", xs: 12);
        RenderItem(builder, 1,
                   item => RenderTextField(item, "First Name", model.FirstName, value => model.FirstName = value, () => model.FirstName),
                   xs: 12, sm: 6, lg: 4);
        RenderItem(builder, 2,
                   item => RenderTextField(item, "Middle Name", model.MiddleName, value => model.MiddleName = value, () => model.MiddleName),
                   xs: 12, sm: 6, lg: 4);
        RenderItem(builder, 3,
                   item => RenderTextField(item, "Last Name", model.LastName, value => model.LastName = value, () => model.LastName),
                   xs: 12, sm: 6, lg: 4);
        RenderItem(builder, 4,
                   item => RenderTextField(item, "Preferred Name", model.PreferredName, value => model.PreferredName = value, () => model.PreferredName),
                   xs: 12, sm: 6, lg: 4);
        RenderItem(builder, 5, RenderBirthDate, xs: 12, sm: 6, lg: 4);
        RenderItem(builder, 6, RenderGender, xs: 12, sm: 6, lg: 4);
    }

    /// <summary>
    /// The label and value feed the MudTextField, setValue writes the edited text back into model,
    /// and field points the ValidationMessage at the same property.
    /// </summary>
    private void RenderTextField(RenderTreeBuilder builder, string label, string? value, Action<string> setValue, Expression<Func<string>> field)
    {
        builder.OpenComponent<MudTextField<string>>(0);
        builder.AddComponentParameter(1, "Label", label);
        builder.AddAttribute(2, "autocomplete", AutoCompleteOff);
        builder.AddComponentParameter(3, "Value", value);
        // Creating the callback with this as its receiver makes the page re-render after the value
        // is set.
        builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create(this, setValue));
        builder.CloseComponent();
        RenderValidationMessage(builder, 5, field);
    }

    private void RenderBirthDate(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDateOnlyPicker>(0);
        builder.AddComponentParameter(1, "Label", "Date of Birth");
        builder.AddComponentParameter(2, "Value", model.BirthDate);
        builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<DateOnly?>(this, value => model.BirthDate = value));
        builder.CloseComponent();
        RenderValidationMessage(builder, 4, () => model.BirthDate);
    }

    private void RenderGender(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudSelect<string>>(0);
        builder.AddComponentParameter(1, "Label", "Gender");
        builder.AddComponentParameter(2, "Value", model.Gender);
        builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<string>(this, value => model.Gender = value));
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(options =>
        {
            foreach (var gender in GenderOptions)
            {
                RenderSelectItem(options, gender, gender);
            }
        }));
        builder.CloseComponent();
        RenderValidationMessage(builder, 5, () => model.Gender);
    }

    private void RenderAddress(RenderTreeBuilder builder)
    {
        RenderHeading(builder, 0, "Address");
        RenderItem(builder, 1, item =>
        {
            item.OpenComponent<AddressEditor>(0);
            item.AddComponentParameter(1, "Address", model.Address);
            // The editor can hand back a whole AddressDto, so model.Address is reassigned here
            // rather than mutated.
            item.AddComponentParameter(2, "AddressChanged", EventCallback.Factory.Create<AddressDto>(this, value => model.Address = value));
            item.CloseComponent();
        }, md: 12);
    }

    private void RenderContactInformation(RenderTreeBuilder builder)
    {
        RenderHeading(builder, 0, "Contact Information");
        RenderItem(builder, 1,
                   item => RenderPhoneNumber(item, "Primary Number", model.PrimaryPhoneNumber, value => model.PrimaryPhoneNumber = value));
        RenderItem(builder, 2,
                   item => RenderPhoneNumber(item, "Alternate Number", model.SecondaryPhoneNumber, value => model.SecondaryPhoneNumber = value));
        // The email is display-only; it comes from the stored record or, for a new record, from
        // the signed-in account.
        RenderItem(builder, 3, item =>
        {
            item.OpenComponent<LabelWithDataDisplay>(0);
            item.AddComponentParameter(1, "LabelText", "Email");
            item.AddComponentParameter(2, "DataText", model.EmailAddress);
            item.CloseComponent();
        });
    }

    private void RenderPhoneNumber(RenderTreeBuilder builder, string label, PhoneNumberDto phoneNumber, Action<PhoneNumberDto> setPhoneNumber)
    {
        builder.OpenComponent<PhoneNumberEditor>(0);
        builder.AddComponentParameter(1, "LabelText", label);
        builder.AddComponentParameter(2, "PhoneNumber", phoneNumber);
        builder.AddComponentParameter(3, "PhoneNumberChanged", EventCallback.Factory.Create(this, setPhoneNumber));
        builder.CloseComponent();
    }

    private void RenderAdditionalInformation(RenderTreeBuilder builder)
    {
        RenderHeading(builder, 0, "Additional Information", xs: 12);

        RenderItem(builder, 1, item =>
        {
            item.OpenComponent<MudSwitch<bool>>(0);
            item.AddComponentParameter(1, "Value", isMemberOfAnotherLodge);
            // Routed through HandleMemberOfLodgeChanged instead of a plain setter, so the lodge id
            // is set or cleared together with the switch.
            item.AddComponentParameter(2, "ValueChanged", EventCallback.Factory.Create<bool>(this, HandleMemberOfLodgeChanged));
            item.AddComponentParameter(3, "Color", Color.Primary);
            item.AddComponentParameter(4, "Label", "Are you a member of another Boilermaker Lodge?");
            item.CloseComponent();
        }, xs: 12, sm: 6);

        // The select is shown when a lodge id exists, not simply when the switch is on.
        if (model.AlsoMemberOfLodgeCompanyId.HasValue)
        {
            RenderItem(builder, 2, RenderLodgeSelect, xs: 12, sm: 6);
        }

        RenderItem(builder, 3, item =>
        {
            item.OpenComponent<MudSwitch<bool>>(0);
            item.AddComponentParameter(1, "Color", Color.Primary);
            item.AddComponentParameter(2, "Label", "I consent to receive SMS notifications relating to my job dispatches and dues.");
            item.AddComponentParameter(3, "Value", model.IsOptingInForSmsNotifications);
            item.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => model.IsOptingInForSmsNotifications = value));
            item.CloseComponent();
        }, xs: 12, sm: 6);

        RenderItem(builder, 4, RenderRegistrationIntent, xs: 12, sm: 6);
    }

    private void RenderLodgeSelect(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudSelect<Guid?>>(0);
        builder.AddComponentParameter(1, "Label", "Lodge Number");
        builder.AddComponentParameter(2, "UserAttributes", ChromeAutoCompleteOffAttributeDictionary);
        builder.AddComponentParameter(3, "Value", model.AlsoMemberOfLodgeCompanyId);
        builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<Guid?>(this, value => model.AlsoMemberOfLodgeCompanyId = value));
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(options =>
        {
            // Each lodge becomes an option keyed by CompanyId, and its IsArchived flag is passed
            // as the item's disabled state.
            foreach (var lodge in lodges.Where(l => !l.IsSystemCompany))
            {
                RenderSelectItem<Guid?>(options, lodge.CompanyId, lodge.CompanyName, lodge.IsArchived);
            }
        }));
        builder.CloseComponent();
        RenderValidationMessage(builder, 6, () => model.AlsoMemberOfLodgeCompanyId);
    }

    private void RenderRegistrationIntent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudSelect<string>>(0);
        builder.AddComponentParameter(1, "Label", "Registration Intent");
        builder.AddAttribute(2, "autocomplete", AutoCompleteOff);
        builder.AddComponentParameter(3, "Value", model.RegistrantType);
        builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<string>(this, value => model.RegistrantType = value));
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(options =>
        {
            // Each Key from RegistrantTypeNames.RegistrantTypes is stored in model.RegistrantType,
            // and each Value is the text shown for it.
            foreach (var registrantType in RegistrantTypeNames.RegistrantTypes)
            {
                RenderSelectItem(options, registrantType.Key, registrantType.Value);
            }
        }));
        builder.CloseComponent();
        RenderValidationMessage(builder, 6, () => model.RegistrantType);
    }

    private void RenderActions(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudStack>(0);
        builder.AddComponentParameter(1, "Row", true);
        builder.AddComponentParameter(2, "Spacing", 3);
        builder.AddComponentParameter(3, "Justify", Justify.FlexEnd);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<ValidationSummary>(0);
            stack.CloseComponent();

            stack.OpenComponent<MudButton>(1);
            stack.AddComponentParameter(2, "Variant", Variant.Filled);
            // Disabled while a load or save is in progress and once the record has been submitted.
            stack.AddComponentParameter(3, "Disabled", IsLoading || model.IsSubmitted);
            stack.AddComponentParameter(4, "Color", Color.Success);
            stack.AddComponentParameter(5, "Class", "align-self-center");
            // ButtonType.Button keeps the EditForm from submitting on click, leaving validation to
            // SaveRegistrantAsync.
            stack.AddComponentParameter(6, "ButtonType", ButtonType.Button);
            stack.AddComponentParameter(7, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveRegistrantAsync));
            stack.AddAttribute(8, "ChildContent", (RenderFragment)(button => button.AddContent(0, "Save")));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Wraps content in a MudPaper with elevation 6 inside an item that spans the full row and
    /// narrows to 8 of 12 columns on large screens; itemClass goes on the item and paperClass on
    /// the paper.
    /// </summary>
    private static void RenderCard(RenderTreeBuilder builder, int sequence, string? itemClass, string paperClass, RenderFragment content)
    {
        RenderItem(builder, sequence, item =>
        {
            item.OpenComponent<MudPaper>(0);
            item.AddComponentParameter(1, "Elevation", 6);
            item.AddComponentParameter(2, "Class", paperClass);
            item.AddAttribute(3, "ChildContent", content);
            item.CloseComponent();
        }, xs: 12, lg: 8, itemClass: itemClass);
    }

    private static void RenderGrid(RenderTreeBuilder builder, int sequence, string? gridClass, RenderFragment content)
    {
        // The region gives the grid its own sequence-number scope, so callers can pass 0 without
        // clashing with siblings built by other helpers.
        builder.OpenRegion(sequence);
        builder.OpenComponent<MudGrid>(0);
        if (gridClass is not null) builder.AddComponentParameter(1, "Class", gridClass);
        builder.AddAttribute(2, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private static void RenderHeading(RenderTreeBuilder builder, int sequence, string text, int? xs = null)
    {
        // Only the xs breakpoint is forwarded; when it is omitted, the heading item sets no column
        // width of its own.
        RenderItem(builder, sequence, item =>
        {
            item.OpenComponent<MudText>(0);
            item.AddComponentParameter(1, "Typo", Typo.h5);
            item.AddAttribute(2, "ChildContent", (RenderFragment)(heading => heading.AddContent(0, text)));
            item.CloseComponent();
        }, xs: xs);
    }

    /// <summary>
    /// Breakpoints and the class are added only when they are given, so omitted ones fall back to
    /// MudItem's defaults. For example, xs: 12, sm: 6, lg: 4 gives a full row on phones, half a row
    /// on small screens and a third on large ones.
    /// </summary>
    private static void RenderItem(RenderTreeBuilder builder, int sequence, RenderFragment content,
                                   int? xs = null, int? sm = null, int? md = null, int? lg = null, string? itemClass = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<MudItem>(0);
        if (xs.HasValue) builder.AddComponentParameter(1, "xs", xs.Value);
        if (sm.HasValue) builder.AddComponentParameter(2, "sm", sm.Value);
        if (md.HasValue) builder.AddComponentParameter(3, "md", md.Value);
        if (lg.HasValue) builder.AddComponentParameter(4, "lg", lg.Value);
        if (itemClass is not null) builder.AddComponentParameter(5, "Class", itemClass);
        builder.AddAttribute(6, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Disabled is set only when a value is supplied; value is what the select stores, and text is
    /// what the option shows.
    /// </summary>
    private static void RenderSelectItem<TValue>(RenderTreeBuilder builder, TValue value, string? text, bool? disabled = null)
    {
        builder.OpenComponent<MudSelectItem<TValue>>(0);
        builder.AddComponentParameter(1, "Value", value);
        if (disabled.HasValue) builder.AddComponentParameter(2, "Disabled", disabled.Value);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(item => item.AddContent(0, text)));
        builder.CloseComponent();
    }

    /// <summary>
    /// TValue is inferred from the field expression, for example DateOnly? for model.BirthDate,
    /// which picks the matching ValidationMessage type; the region keeps its sequence numbers apart
    /// from the caller's.
    /// </summary>
    private static void RenderValidationMessage<TValue>(RenderTreeBuilder builder, int sequence, Expression<Func<TValue>> field)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<ValidationMessage<TValue>>(0);
        builder.AddComponentParameter(1, "For", field);
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
