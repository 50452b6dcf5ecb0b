/*
 * Shows a signed-in member two status alerts for job request bidding: whether the bidding window
 * is open, and whether they are registered on an out-of-work list. If dispatching is turned off in
 * the feature configuration, it shows a single disabled notice instead. OnInitializedAsync fetches
 * both statuses in parallel into the two nullable fields, and BuildRenderTree reads those fields
 * on every render. For bidding, null means the status is not known yet; for the member, null
 * counts as not registered once initial loading is complete. Signed-out users see only a login
 * warning, although the bidding status is still fetched for them.
 */
using MemberManager.Blazor.Shared;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Blazor.Shared.Services.Interfaces;
using MemberManager.Common;
using MemberManager.Data.DataContracts.Person;
using MemberManager.MemberPortal.Client.Services;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.JobRequests.JobRequestComponents;

public class JobRequestBiddingStatus : MemberPortalComponentBase
{
    /// <summary>
    /// Stays null until the anonymous client answers, or if it returns null; the bidding column
    /// maps null to the "Checking Bidding Status" alert, so a null response keeps that message on
    /// screen.
    /// </summary>
    private JobRequestBiddingStatusModel?                           jobRequestBiddingStatus;
    /// <summary>
    /// Stays null when AppState has no person, because the load is skipped; after initial loading a
    /// null here renders as not registered.
    /// </summary>
    private MemberPortalPersonOutOfWorkListStatusModel?             personOutOfWorkListStatus;


    /// <summary>
    /// Used only for the bidding-window query; the member's own out-of-work status goes through
    /// PersonClient instead.
    /// </summary>
    [Inject]
    private IJobRequestsClientAnonymous JobRequestsClientAnonymous { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // Turned on before awaiting so the loading state covers the whole time both requests are
        // pending.
        SetLoadingActive();

        // Task.WhenAll runs both requests together, so the wait is the slower of the two rather
        // than their sum; if either throws, the exception surfaces after both finish and the two
        // calls below are skipped.
        await Task.WhenAll(LoadJobRequestBiddingStatusAsync(), LoadPersonOutOfWorkListStatusAsync());

        SetLoadingInactive();
        SetInitialLoadComplete();
    }

    private async Task LoadJobRequestBiddingStatusAsync()
    {
        // Only assigns its own field and touches no shared state, which is what lets it run
        // alongside the person load.
        jobRequestBiddingStatus = await JobRequestsClientAnonymous.GetJobRequestStatusAsync();
    }

    private async Task LoadPersonOutOfWorkListStatusAsync()
    {
        // Without a person record there is nothing to query, so the field is left null rather than
        // calling PersonClient.
        if(AppState.Person == null) return;

        personOutOfWorkListStatus = await PersonClient.GetOutOfWorkListStatusAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // AuthorizeView picks one of the two fragments below from the current authentication
        // state; neither fragment uses its context argument.
        __builder.OpenComponent<AuthorizeView>(0);
        __builder.AddAttribute(1, "NotAuthorized", (RenderFragment<AuthenticationState>)((context) => (__builder2) =>
        {
            __builder2.OpenComponent<MudAlert>(2);
            __builder2.AddComponentParameter(3, "Severity", MudBlazor.Severity.Warning);
            __builder2.AddComponentParameter(4, "ContentAlignment", MudBlazor.HorizontalAlignment.Center);
            __builder2.AddComponentParameter(5, "Elevation", 3);
            __builder2.AddAttribute(6, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.AddMarkupContent(7, "\r\n            You must log in to bid on open jobs\r\n        ");
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.AddAttribute(8, "Authorized", (RenderFragment<AuthenticationState>)((context) => (__builder2) =>
        {
            __builder2.OpenComponent<MudGrid>(9);
            __builder2.AddComponentParameter(10, "Spacing", 3);
            __builder2.AddAttribute(11, "ChildContent", (RenderFragment)((__builder3) =>
            {
                // The flag is read on each render, so the disabled notice and the two status
                // columns are mutually exclusive for any single render.
                if (AppState.FeatureConfiguration.IsDispatchingEnabled)
                {
                    __builder3.OpenComponent<MudItem>(12);
                    __builder3.AddComponentParameter(13, "xs", 12);
                    // xs 12 with md 6 makes each status take the full row on small screens and
                    // half the row from the md breakpoint up, so the two alerts sit side by side.
                    __builder3.AddComponentParameter(14, "md", 6);
                    __builder3.AddAttribute(15, "ChildContent", (RenderFragment)((__builder4) =>
                    {
                        // Comparing with true keeps a null model out of this branch, since
                        // null?.IsBiddingWindowOpen yields null rather than true.
                        if (jobRequestBiddingStatus?.IsBiddingWindowOpen == true)
                        {
                            __builder4.OpenComponent<MudAlert>(16);
                            __builder4.AddComponentParameter(17, "Severity", MudBlazor.Severity.Success);
                            __builder4.AddComponentParameter(18, "ContentAlignment", MudBlazor.HorizontalAlignment.Center);
                            __builder4.AddComponentParameter(19, "Elevation", 3);
                            __builder4.AddAttribute(20, "ChildContent", (RenderFragment)((__builder5) =>
                            {
                                __builder5.AddMarkupContent(21, "\r\n                                Bidding is Open\r\n                            ");
                            }
                            ));
                            __builder4.CloseComponent();
                        }
                        else
                        {
                            // Null falls through to the checking branch.
                            if (jobRequestBiddingStatus?.IsBiddingWindowOpen == false)
                            {
                                // Reached only when the model has loaded and reports the window
                                // closed.
                                __builder4.OpenComponent<MudAlert>(22);
                                __builder4.AddComponentParameter(23, "Severity", MudBlazor.Severity.Error);
                                __builder4.AddComponentParameter(24, "ContentAlignment", MudBlazor.HorizontalAlignment.Center);
                                __builder4.AddComponentParameter(25, "Elevation", 3);
                                __builder4.AddAttribute(26, "ChildContent", (RenderFragment)((__builder5) =>
                                {
                                    __builder5.AddMarkupContent(27, "\r\n                                Bidding is closed\r\n                            ");
                                }
                                ));
                                __builder4.CloseComponent();
                            }
                            else
                            {
                                // Reached when the model is null, either before the request
                                // completes or when the client returned null.
                                __builder4.OpenComponent<MudAlert>(28);
                                __builder4.AddComponentParameter(29, "Severity", MudBlazor.Severity.Info);
                                __builder4.AddComponentParameter(30, "ContentAlignment", MudBlazor.HorizontalAlignment.Center);
                                __builder4.AddComponentParameter(31, "Elevation", 3);
                                __builder4.AddAttribute(32, "ChildContent", (RenderFragment)((__builder5) =>
                                {
                                    __builder5.AddMarkupContent(33, "\r\n                                Checking Bidding Status\r\n                            ");
                                }
                                ));
                                __builder4.CloseComponent();
                            }
                        }
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.OpenComponent<MudItem>(34);
                    __builder3.AddComponentParameter(35, "xs", 12);
                    __builder3.AddComponentParameter(36, "md", 6);
                    __builder3.AddAttribute(37, "ChildContent", (RenderFragment)((__builder4) =>
                    {
                        // Uses the loading flag instead of a null check because null is also a
                        // valid final result (no person record), which must render as not
                        // registered rather than as still checking.
                        if (!IsInitialLoadingCompleted)
                        {
                            __builder4.OpenComponent<MudAlert>(38);
                            __builder4.AddComponentParameter(39, "Severity", MudBlazor.Severity.Info);
                            __builder4.AddComponentParameter(40, "ContentAlignment", MudBlazor.HorizontalAlignment.Center);
                            __builder4.AddComponentParameter(41, "Elevation", 3);
                            __builder4.AddAttribute(42, "ChildContent", (RenderFragment)((__builder5) =>
                            {
                                __builder5.AddMarkupContent(43, "\r\n                            Checking Member Status\r\n                        ");
                            }
                            ));
                            __builder4.CloseComponent();
                        }
                        else
                        {
                            // Lifted into a nullable bool so a missing model and a false flag are
                            // both caught by the single test below.
                            bool? isRegisteredOnOutOfWorkList = personOutOfWorkListStatus?.IsRegisteredOnOutOfWorkList;

                            // Example: model null gives null, so warning; flag false gives
                            // warning; only a loaded model with true reaches the success branch.
                            if (isRegisteredOnOutOfWorkList != true)
                            {
                                __builder4.OpenComponent<MudAlert>(44);
                                __builder4.AddComponentParameter(45, "Severity", MudBlazor.Severity.Warning);
                                __builder4.AddComponentParameter(46, "ContentAlignment", MudBlazor.HorizontalAlignment.Center);
                                __builder4.AddComponentParameter(47, "Elevation", 3);
                                __builder4.AddAttribute(48, "ChildContent", (RenderFragment)((__builder5) =>
                                {
                                    __builder5.AddMarkupContent(49, "\r\n                            You are not registered on an Out of Work List\r\n                        ");
                                }
                                ));
                                __builder4.CloseComponent();
                            }
                            else
                            {
                                __builder4.OpenComponent<MudAlert>(50);
                                __builder4.AddComponentParameter(51, "Severity", MudBlazor.Severity.Success);
                                __builder4.AddComponentParameter(52, "ContentAlignment", MudBlazor.HorizontalAlignment.Center);
                                __builder4.AddComponentParameter(53, "Elevation", 3);
                                __builder4.AddAttribute(54, "ChildContent", (RenderFragment)((__builder5) =>
                                {
                                    __builder5.AddMarkupContent(55, "\r\n                            You are registered to the ");
                                    __builder5.OpenElement(56, "b");
                                    // The model is non-null here because this branch needs
                                    // IsRegisteredOnOutOfWorkList to be true, which a null model
                                    // cannot give; AddContent writes the registry name as encoded
                                    // text, unlike the surrounding markup strings.
                                    __builder5.AddContent(57, personOutOfWorkListStatus.OutOfWorkRegistryName);
                                    __builder5.CloseElement();
                                    __builder5.AddMarkupContent(58, " list\r\n                        ");
                                }
                                ));
                                __builder4.CloseComponent();
                            }
                        }
                    }
                    ));
                    __builder3.CloseComponent();
                }
                else
                {
                    // The disabled branch replaces both status columns with one full-width item at
                    // Elevation 6; the statuses fetched during initialisation are not shown.
                    __builder3.OpenComponent<MudItem>(59);
                    __builder3.AddComponentParameter(60, "xs", 12);
                    __builder3.AddComponentParameter(61, "sm", 12);
                    __builder3.AddAttribute(62, "ChildContent", (RenderFragment)((__builder4) =>
                    {
                        __builder4.OpenComponent<MudAlert>(63);
                        __builder4.AddComponentParameter(64, "Severity", MudBlazor.Severity.Warning);
                        __builder4.AddComponentParameter(65, "ContentAlignment", MudBlazor.HorizontalAlignment.Center);
                        __builder4.AddComponentParameter(66, "Elevation", 6);
                        __builder4.AddAttribute(67, "ChildContent", (RenderFragment)((__builder5) =>
                        {
                            // Written with AddContent, so the message is encoded as plain text.
                            __builder5.AddContent(68, "The Job Request Bidding feature is currently disabled. Please try again later, or contact the lodge for more information.");
                        }
                        ));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
            }
            ));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }
}
