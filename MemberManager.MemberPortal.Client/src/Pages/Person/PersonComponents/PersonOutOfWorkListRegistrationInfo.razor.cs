/*
 * Shows a card with the signed-in person's out-of-work list status and a button to register on the
 * list they are eligible for. On initialization the status model and the member info are fetched
 * concurrently, and the initial load is marked complete only after both arrive; until then the
 * card body shows a loading placeholder. Whether the register button appears depends on the
 * fetched member type and status, while whether it is enabled depends on loading, an existing
 * registration and the dispatching feature flag. A click looks up the eligible list, asks for
 * confirmation, creates a registration stamped with the current time and reloads the status, which
 * disables the button.
 */
using System;
using MemberManager.Data.DataContracts.Person;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.Data.DataContracts.Dispatch;
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Blazor.Shared.Extensions;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Person.PersonComponents;

public class PersonOutOfWorkListRegistrationInfo : MemberPortalComponentBase
{
    /// <summary>
    /// Shown under each info label in place of its value when the app state marks the person as
    /// quality control personnel.
    /// </summary>
    private const string NotApplicableText = "Not applicable to QCC members";

    /// <summary>
    /// Used only by the register flow to create the registration; every read goes through
    /// PersonClient.
    /// </summary>
    [Inject] public IOutOfWorkRegistrationsClient OutOfWorkRegistrationsClient { get; set; }

    /// <summary>
    /// Both fields start as empty instances so the button property getters can read them before the
    /// concurrent fetches have assigned real values.
    /// </summary>
    private MemberPortalPersonOutOfWorkListStatusModel model = new();
    private PersonMemberInfoDto memberInfo = new();
    /// <summary>
    /// Shown only when not loading, not quality control personnel, and the member type is permit,
    /// travel card or pre-approved apprentice, or is the regular member type with a withdrawn or
    /// suspended status. For example, a regular member whose status is neither withdrawn nor
    /// suspended gets no button.
    /// </summary>
    bool IsRegisterButtonVisible
    {
        get
        {
            if (IsLoading || memberInfo.IsQualityControlPersonnel)
                return false;
            if (memberInfo.MemberTypeId == AppState.EnvironmentConfiguration.MemberTypes.PermitTypeId
                || memberInfo.MemberTypeId == AppState.EnvironmentConfiguration.MemberTypes.TravelCardTypeId
                || memberInfo.MemberTypeId == AppState.EnvironmentConfiguration.MemberTypes.PreApprovedApprenticeTypeId
                || (memberInfo.MemberTypeId == AppState.EnvironmentConfiguration.MemberTypes.MemberTypeId
                    && memberInfo.MemberStatusTypeId ==
                    AppState.EnvironmentConfiguration.MemberStatusTypes.WithdrawnTypeId)
                || (memberInfo.MemberTypeId == AppState.EnvironmentConfiguration.MemberTypes.MemberTypeId &&
                    memberInfo.MemberStatusTypeId == AppState.EnvironmentConfiguration.MemberStatusTypes
                        .SuspendedTypeId))
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// Decides only the enabled state of a button that IsRegisterButtonVisible has already chosen
    /// to show: disabled while loading, once the status model reports a registration, or while
    /// dispatching is turned off.
    /// </summary>
    bool IsRegisterButtonDisabled
    {
        get
        {
            return IsLoading || model.IsRegisteredOnOutOfWorkList ||
                   !AppState.FeatureConfiguration.IsDispatchingEnabled;
        }
    }

    /// <summary>
    /// The initial-load flag is set last, so BuildCardContent keeps the placeholder until both
    /// fields have been filled.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        SetLoadingActive();
        await LoadPersonAsync();
        SetLoadingInactive();
        SetInitialLoadComplete();
    }

    private async Task LoadPersonAsync()
    {
        // The two requests run in parallel and each assigns its own field; the method returns only
        // after both assignments have happened.
        await Task.WhenAll(new[]
            {
                Task.Run(async () => { model = await PersonClient.GetOutOfWorkListStatusAsync(); }),
                Task.Run(async () => { memberInfo = await PersonClient.GetMemberInfoAsync(); })
            }
        );
    }

    private async Task SignOutOfWorkListAsync()
    {
        PersonEligibleOutOfWorkListItem eligibleOutOfWorkList = await PersonClient.GetEligibleOutOfWorkListItemAsync();

        // A null result means there is no list to register on, so the message is shown and nothing
        // is created.
        if (eligibleOutOfWorkList is null)
        {
            await DialogService.ShowMessageBox("No Eligible Out of Work List",
                "You are not eligible for any out of work list.", "OK");
        }
        else
        {
            // Confirm returns a nullable bool, and only an explicit true goes on; false or null
            // leaves everything unchanged.
            bool? confirm = await DialogService.Confirm("Register Out of Work List",
                $"Do you want register to the {eligibleOutOfWorkList.OutOfWorkRegistryName} list?");
            if (confirm == true)
            {
                // The person comes from the app state and the registry from the eligible item; the
                // date is the local time with its offset.
                OutOfWorkRegistrationDto registrationDto = new OutOfWorkRegistrationDto()
                {
                    PersonId = AppState.Person.PersonId,
                    OutOfWorkRegistryId = eligibleOutOfWorkList.OutOfWorkRegistryId,
                    RegistrationDate = DateTimeOffset.Now
                };
                SetLoadingActive();
                await OutOfWorkRegistrationsClient.CreateOutOfWorkRegistrationAsync(registrationDto);
                // Reloading the status after the create lets IsRegisteredOnOutOfWorkList flip,
                // which disables the register button on the next render.
                model = await PersonClient.GetOutOfWorkListStatusAsync();
                SetLoadingInactive();
                ToastService.ShowSuccess("You have successfully signed the Out of Work List.");
            }
        }
    }

    /// <summary>
    /// The card is built by hand with fixed sequence numbers; the header text is constant and the
    /// body is delegated to BuildCardContent.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudCard>(0);
        builder.AddComponentParameter(1, "Elevation", 6);
        builder.AddComponentParameter(2, "Class", "mud-height-full");
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(cardBuilder =>
        {
            cardBuilder.OpenComponent<MudCardHeader>(0);
            cardBuilder.AddAttribute(1, "CardHeaderContent", (RenderFragment)(headerBuilder =>
            {
                headerBuilder.OpenComponent<MudText>(0);
                headerBuilder.AddComponentParameter(1, "Typo", Typo.h5);
                headerBuilder.AddAttribute(2, "ChildContent",
                    (RenderFragment)(textBuilder => textBuilder.AddContent(0, "Registration Information")));
                headerBuilder.CloseComponent();
            }));
            cardBuilder.CloseComponent();
            cardBuilder.OpenComponent<MudCardContent>(2);
            // Passing the method group makes the body read the current fields and flags each time
            // the card renders.
            cardBuilder.AddAttribute(3, "ChildContent", (RenderFragment)BuildCardContent);
            cardBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void BuildCardContent(RenderTreeBuilder builder)
    {
        if (!IsInitialLoadingCompleted)
        {
            builder.OpenComponent<GridDataLoadingPlaceholder>(0);
            builder.CloseComponent();
            return;
        }

        // The info items use sequences 0, 4, 8 and 12 because BuildInfoItem takes sequence through
        // sequence + 3, so the button items that follow start at 16.
        builder.OpenComponent<MudGrid>(1);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(gridBuilder =>
        {
            BuildInfoItem(gridBuilder, 0, "Current Work Status", valueBuilder =>
            {
                valueBuilder.OpenComponent<MudText>(0);
                valueBuilder.AddAttribute(1, "ChildContent",
                    (RenderFragment)(textBuilder => textBuilder.AddContent(0, model.IsWorking ? "Working" : "Not Working")));
                valueBuilder.CloseComponent();
            });
            BuildInfoItem(gridBuilder, 4, "Date Registered",
                BuildNullableText(model.RegistrationDate?.ToString("MMMM d, yyyy h:mm tt")));
            BuildInfoItem(gridBuilder, 8, "Out of Work List", BuildNullableText(model.OutOfWorkRegistryName));
            BuildInfoItem(gridBuilder, 12, "Position in Queue", BuildNullableText(model.FormattedPositionOnRegistry));

            gridBuilder.OpenComponent<MudItem>(16);
            gridBuilder.AddComponentParameter(17, "xs", 6);
            gridBuilder.AddAttribute(18, "ChildContent", (RenderFragment)(itemBuilder =>
            {
                // This check reads the app state's member info, not the memberInfo field that the
                // register button uses.
                if (!AppState.PersonMemberInfo.IsQualityControlPersonnel)
                {
                    itemBuilder.OpenComponent<MudButton>(0);
                    itemBuilder.AddComponentParameter(1, "ButtonType", ButtonType.Button);
                    itemBuilder.AddComponentParameter(2, "Color", Color.Primary);
                    itemBuilder.AddComponentParameter(3, "Variant", Variant.Filled);
                    itemBuilder.AddComponentParameter(4, "Href", "jobs");
                    itemBuilder.AddAttribute(5, "ChildContent",
                        (RenderFragment)(textBuilder => textBuilder.AddContent(0, "View Jobs")));
                    itemBuilder.CloseComponent();
                }
            }));
            gridBuilder.CloseComponent();

            gridBuilder.OpenComponent<MudItem>(19);
            gridBuilder.AddComponentParameter(20, "xs", 6);
            gridBuilder.AddAttribute(21, "ChildContent", (RenderFragment)(itemBuilder =>
            {
                if (IsRegisterButtonVisible)
                {
                    itemBuilder.OpenComponent<MudButton>(0);
                    itemBuilder.AddComponentParameter(1, "ButtonType", ButtonType.Button);
                    itemBuilder.AddComponentParameter(2, "Color", Color.Primary);
                    itemBuilder.AddComponentParameter(3, "Variant", Variant.Filled);
                    // Creating the callback with this as receiver lets the component re-render
                    // once the async handler finishes.
                    itemBuilder.AddComponentParameter(4, "OnClick",
                        EventCallback.Factory.Create<MouseEventArgs>(this, SignOutOfWorkListAsync));
                    itemBuilder.AddComponentParameter(5, "Disabled", IsRegisterButtonDisabled);
                    itemBuilder.AddAttribute(6, "ChildContent",
                        (RenderFragment)(textBuilder => textBuilder.AddContent(0, "Register")));
                    itemBuilder.CloseComponent();
                }
            }));
            gridBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Places a labelled value in a full-width cell on extra-small screens and a half-width cell
    /// from small up. The caller's sequence is the first of the four numbers this method uses at
    /// the outer level, so callers must space their calls at least four apart.
    /// </summary>
    private void BuildInfoItem(RenderTreeBuilder builder, int sequence, string label, RenderFragment value)
    {
        builder.OpenComponent<MudItem>(sequence);
        builder.AddComponentParameter(sequence + 1, "xs", 12);
        builder.AddComponentParameter(sequence + 2, "sm", 6);
        builder.AddAttribute(sequence + 3, "ChildContent", (RenderFragment)(itemBuilder =>
        {
            itemBuilder.OpenComponent<MudText>(0);
            itemBuilder.AddAttribute(1, "ChildContent",
                (RenderFragment)(textBuilder => textBuilder.AddMarkupContent(0, $"<strong>{label}</strong>")));
            itemBuilder.CloseComponent();
            // Quality control personnel get the fixed not-applicable text, and the value fragment
            // passed in is never rendered.
            if (AppState.PersonMemberInfo.IsQualityControlPersonnel)
            {
                itemBuilder.OpenComponent<MudText>(2);
                itemBuilder.AddAttribute(3, "ChildContent",
                    (RenderFragment)(textBuilder => textBuilder.AddContent(0, NotApplicableText)));
                itemBuilder.CloseComponent();
            }
            else
            {
                itemBuilder.AddContent(4, value);
            }
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Static because it only captures the text it is given; each call returns a new fragment that
    /// renders that text through NullableTextDisplay.
    /// </summary>
    private static RenderFragment BuildNullableText(string text) => builder =>
    {
        builder.OpenComponent<NullableTextDisplay>(0);
        builder.AddComponentParameter(1, "Text", text);
        builder.AddComponentParameter(2, "Typo", Typo.body1);
        builder.CloseComponent();
    };
}
