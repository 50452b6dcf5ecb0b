/*
 * Renders the signed-in member's profile page at /my-profile. On initialization it sets the page
 * title and breadcrumb, fetches the logged-in person through PersonClient into the shared
 * AppState, and toggles the base class's loading flags around that call. The render tree reads
 * those flags and AppState values, so the page first shows only the title bar and a loading
 * indicator, and the profile body appears once SetInitialLoadComplete has run. The feature
 * configuration and the quality-control flag on the member info decide which buttons are enabled,
 * whether a warning alert appears, and what the Trades and Tickets tabs show. An exception thrown
 * while rendering the body is caught by an ErrorBoundary and shown as an error alert in its place.
 */
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Data.DataContracts.Person;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Person;

/// <summary>
/// Requires an authenticated user, and the route makes the class a routable page. Inheriting
/// MemberPortalComponentBase supplies AppState, PersonClient, Navigation and the loading helpers
/// used below.
/// </summary>
[Authorize]
[Route("/my-profile")]
public class PersonProfile : MemberPortalComponentBase
{
    /// <summary>
    /// Runs when the page is first initialized. The base initialization is awaited first, so
    /// anything it prepares is in place before this page writes to AppState.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        AppState.PageTitle = "My Profile";

        // The title is set before the breadcrumb because the breadcrumb reuses AppState.PageTitle
        // as its text. The final true argument marks that item as disabled, so the current page is
        // not a clickable link.
        SetBreadcrumbs(new BreadcrumbItem(AppState.PageTitle, null, true));

        // IsLoading becomes true here. That disables both action buttons and shows the
        // LoadingIndicator while the request is in flight.
        SetLoadingActive();

        // The fetched person is stored on the shared AppState rather than in a local field, so the
        // child components rendered below can read the same object. If this call throws, the two
        // calls after it do not run and the loading flags stay as they are.
        AppState.Person = await PersonClient.GetLoggedInPersonAsync();

        // Loading is cleared before the initial-load flag is set. The render tree gates the whole
        // profile body on IsInitialLoadingCompleted, so until this point only the title bar and
        // the indicator appear.
        SetLoadingInactive();
        SetInitialLoadComplete();
    }

    /// <summary>
    /// Click handler for the Edit Profile button. It saves and checks nothing and only sends the
    /// browser to the edit route.
    /// </summary>
    private void OnNavigateToEditProfile()
    {
        Navigation.NavigateTo("/my-profile/edit");
    }

    /// <summary>
    /// Builds the page markup in code. Each integer passed to the builder is a sequence number that
    /// Blazor uses to match frames between renders, so each must stay unique and fixed for its
    /// position; a new frame needs new numbers rather than a renumbering. Each nested
    /// RenderFragment lambda gets its own builder parameter, and each OpenComponent must be paired
    /// with a CloseComponent at the same level.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The title bar is rendered outside the ErrorBoundary, so it stays visible even when the
        // profile body fails to render.
        __builder.OpenComponent<MemberManager.Blazor.Shared.Components.DisplayComponents.TitleComponent>(0);
        __builder.AddAttribute(1, "PrimaryTitleText", "My Profile");
        // ActionButtons holds a two-item grid. Each item takes half the row on extra-small screens
        // (6 of 12 columns), a quarter from small screens up (3) and a sixth on large screens (2).
        __builder.AddAttribute(2, "ActionButtons", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<MudBlazor.MudGrid>(3);
            __builder2.AddAttribute(4, "Spacing", 2);
            __builder2.AddAttribute(5, "ChildContent", (RenderFragment)((__builder3) => {
                __builder3.OpenComponent<MudBlazor.MudItem>(6);
                __builder3.AddAttribute(7, "xs", 6);
                __builder3.AddAttribute(8, "sm", 3);
                __builder3.AddAttribute(9, "lg", 2);
                __builder3.AddAttribute(10, "ChildContent", (RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<MudBlazor.MudButton>(11);
                    __builder4.AddAttribute(12, "Color", MudBlazor.Color.Primary);
                    __builder4.AddAttribute(13, "ButtonType", MudBlazor.ButtonType.Button);
                    __builder4.AddAttribute(14, "Variant", MudBlazor.Variant.Filled);
                    // Creating the callback with this as the receiver makes Blazor re-render this
                    // component after the click handler runs.
                    __builder4.AddAttribute(15, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnNavigateToEditProfile));
                    // The button is disabled while loading and whenever IsProfileManagementEnabled
                    // is anything but true. That includes a null FeatureConfiguration, because
                    // null != true evaluates to true.
                    __builder4.AddAttribute(16, "Disabled", IsLoading || AppState.FeatureConfiguration?.IsProfileManagementEnabled != true);
                    __builder4.AddAttribute(17, "FullWidth", true);
                    __builder4.AddAttribute(18, "ChildContent", (RenderFragment)((__builder5) => {
                        __builder5.AddMarkupContent(19, "\r\n                    Edit Profile\r\n                ");
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(20, "\r\n            ");
                __builder3.OpenComponent<MudBlazor.MudItem>(21);
                __builder3.AddAttribute(22, "xs", 6);
                __builder3.AddAttribute(23, "sm", 3);
                __builder3.AddAttribute(24, "lg", 2);
                __builder3.AddAttribute(25, "ChildContent", (RenderFragment)((__builder4) => {
                    // Comparing with != true means a null PersonMemberInfo is treated like a
                    // member without the quality-control flag, so the button is shown. Only an
                    // explicit true hides it, which leaves the second grid item empty.
                    if (AppState.PersonMemberInfo?.IsQualityControlPersonnel != true)
                    {
                        __builder4.OpenComponent<MudBlazor.MudButton>(26);
                        // Href turns this button into a link, so it needs no click handler. It
                        // uses the same disabled rule as the edit button.
                        __builder4.AddAttribute(27, "Href", "profile/my-courses/add");
                        __builder4.AddAttribute(28, "Variant", MudBlazor.Variant.Filled);
                        __builder4.AddAttribute(29, "Color", MudBlazor.Color.Primary);
                        __builder4.AddAttribute(30, "Disabled", IsLoading || AppState.FeatureConfiguration?.IsProfileManagementEnabled != true);
                        __builder4.AddAttribute(31, "FullWidth", true);
                        __builder4.AddAttribute(32, "ChildContent", (RenderFragment)((__builder5) => {
                            __builder5.AddMarkupContent(33, "\r\n                        New Ticket\r\n                    ");
                        }));
                        __builder4.CloseComponent();
                    }
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(34, "\r\n");
        // The ErrorBoundary wraps the loading indicator and the profile body. ChildContent is what
        // renders normally, and ErrorContent replaces it when a descendant throws.
        __builder.OpenComponent<Microsoft.AspNetCore.Components.Web.ErrorBoundary>(35);
        __builder.AddAttribute(36, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<MemberManager.Blazor.Shared.Components.DisplayComponents.LoadingIndicator>(37);
            // The indicator is rendered on every pass and is handed IsLoading to decide what it
            // shows.
            __builder2.AddAttribute(38, "IsLoading", IsLoading);
            __builder2.CloseComponent();
            // The body is skipped until OnInitializedAsync finishes, so the AppState reads below
            // happen only after the person fetch has returned.
            if (IsInitialLoadingCompleted)
            {
                __builder2.OpenComponent<MudBlazor.MudGrid>(39);
                __builder2.AddAttribute(40, "Spacing", 2);
                __builder2.AddAttribute(41, "ChildContent", (RenderFragment)((__builder3) => {
                    // The warning uses the same feature condition that disables the buttons,
                    // without the loading part. It shows when the configuration is missing or the
                    // flag is false or null.
                    if (AppState.FeatureConfiguration?.IsProfileManagementEnabled != true)
                    {
                        __builder3.OpenComponent<MudBlazor.MudItem>(42);
                        __builder3.AddAttribute(43, "xs", 12);
                        __builder3.AddAttribute(44, "ChildContent", (RenderFragment)((__builder4) => {
                            __builder4.OpenComponent<MudBlazor.MudAlert>(45);
                            __builder4.AddAttribute(46, "Severity", MudBlazor.Severity.Warning);
                            __builder4.AddAttribute(47, "ContentAlignment", MudBlazor.HorizontalAlignment.Center);
                            __builder4.AddAttribute(48, "Elevation", 6);
                            __builder4.AddAttribute(49, "ChildContent", (RenderFragment)((__builder5) => {
                                __builder5.AddContent(50, "The Profile Management feature is currently disabled. Please try again later, or contact the lodge for more information.");
                            }));
                            __builder4.CloseComponent();
                        }));
                        __builder3.CloseComponent();
                    }
                    // Left column: full width on small screens and three of twelve columns on
                    // large ones, beside the nine-column tab area further down.
                    __builder3.OpenComponent<MudBlazor.MudItem>(51);
                    __builder3.AddAttribute(52, "lg", 3);
                    __builder3.AddAttribute(53, "xs", 12);
                    __builder3.AddAttribute(54, "ChildContent", (RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<MudBlazor.MudGrid>(55);
                        __builder4.AddAttribute(56, "Spacing", 2);
                        __builder4.AddAttribute(57, "ChildContent", (RenderFragment)((__builder5) => {
                            __builder5.OpenComponent<MudBlazor.MudItem>(58);
                            __builder5.AddAttribute(59, "xs", 12);
                            __builder5.AddAttribute(60, "ChildContent", (RenderFragment)((__builder6) => {
                                // PersonBasicDetails is given no parameters here, so anything it
                                // displays comes from outside this markup.
                                __builder6.OpenComponent<MemberManager.MemberPortal.Client.Pages.Person.PersonComponents.PersonBasicDetails>(61);
                                __builder6.CloseComponent();
                            }));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(62, "\r\n                        ");
                            __builder5.OpenComponent<MudBlazor.MudItem>(63);
                            __builder5.AddAttribute(64, "xs", 12);
                            __builder5.AddAttribute(65, "ChildContent", (RenderFragment)((__builder6) => {
                                __builder6.OpenComponent<MudBlazor.MudCard>(66);
                                __builder6.AddAttribute(67, "Elevation", 6);
                                __builder6.AddAttribute(68, "ChildContent", (RenderFragment)((__builder7) => {
                                    __builder7.OpenComponent<MudBlazor.MudCardContent>(69);
                                    __builder7.AddAttribute(70, "ChildContent", (RenderFragment)((__builder8) => {
                                        __builder8.OpenComponent<MudBlazor.MudGrid>(71);
                                        __builder8.AddAttribute(72, "ChildContent", (RenderFragment)((__builder9) => {
                                            __builder9.OpenComponent<MudBlazor.MudItem>(73);
                                            __builder9.AddAttribute(74, "xs", 6);
                                            __builder9.AddAttribute(75, "ChildContent", (RenderFragment)((__builder10) => {
                                                __builder10.OpenComponent<MudBlazor.MudText>(76);
                                                __builder10.AddAttribute(77, "Typo", MudBlazor.Typo.body1);
                                                __builder10.AddAttribute(78, "ChildContent", (RenderFragment)((__builder11) => {
                                                    __builder11.AddMarkupContent(79, "<strong>Apprentice #</strong>");
                                                }));
                                                __builder10.CloseComponent();
                                                __builder10.AddMarkupContent(80, "\r\n                                            ");
                                                __builder10.OpenComponent<MudBlazor.MudText>(81);
                                                __builder10.AddAttribute(82, "Typo", MudBlazor.Typo.body1);
                                                __builder10.AddAttribute(83, "ChildContent", (RenderFragment)((__builder11) => {
                                                    __builder11.OpenComponent<MemberManager.Blazor.Shared.Components.DisplayComponents.NullableTextDisplay>(84);
                                                    // Each value uses null-conditional access and goes
                                                    // through NullableTextDisplay, so a missing Person
                                                    // or MemberInfo passes null instead of throwing.
                                                    __builder11.AddAttribute(85, "Text", AppState.Person?.MemberInfo?.ApprenticeNumber);
                                                    __builder11.CloseComponent();
                                                }));
                                                __builder10.CloseComponent();
                                            }));
                                            __builder9.CloseComponent();
                                            __builder9.AddMarkupContent(86, "\r\n                                        ");
                                            __builder9.OpenComponent<MudBlazor.MudItem>(87);
                                            __builder9.AddAttribute(88, "xs", 6);
                                            __builder9.AddAttribute(89, "ChildContent", (RenderFragment)((__builder10) => {
                                                __builder10.OpenComponent<MudBlazor.MudText>(90);
                                                __builder10.AddAttribute(91, "Typo", MudBlazor.Typo.body1);
                                                __builder10.AddAttribute(92, "ChildContent", (RenderFragment)((__builder11) => {
                                                    __builder11.AddMarkupContent(93, "<strong>Registration #</strong>");
                                                }));
                                                __builder10.CloseComponent();
                                                __builder10.AddMarkupContent(94, "\r\n                                            ");
                                                __builder10.OpenComponent<MudBlazor.MudText>(95);
                                                __builder10.AddAttribute(96, "Typo", MudBlazor.Typo.body1);
                                                __builder10.AddAttribute(97, "ChildContent", (RenderFragment)((__builder11) => {
                                                    __builder11.OpenComponent<MemberManager.Blazor.Shared.Components.DisplayComponents.NullableTextDisplay>(98);
                                                    __builder11.AddAttribute(99, "Text", AppState.Person?.MemberInfo?.RegistrationNumber);
                                                    __builder11.CloseComponent();
                                                }));
                                                __builder10.CloseComponent();
                                            }));
                                            __builder9.CloseComponent();
                                            __builder9.AddMarkupContent(100, "\r\n                                        ");
                                            __builder9.OpenComponent<MudBlazor.MudItem>(101);
                                            __builder9.AddAttribute(102, "xs", 6);
                                            __builder9.AddAttribute(103, "ChildContent", (RenderFragment)((__builder10) => {
                                                __builder10.OpenComponent<MudBlazor.MudText>(104);
                                                __builder10.AddAttribute(105, "Typo", MudBlazor.Typo.body1);
                                                __builder10.AddAttribute(106, "ChildContent", (RenderFragment)((__builder11) => {
                                                    __builder11.AddMarkupContent(107, "<strong>Lodge #</strong>");
                                                }));
                                                __builder10.CloseComponent();
                                                __builder10.AddMarkupContent(108, "\r\n                                            ");
                                                __builder10.OpenComponent<MudBlazor.MudText>(109);
                                                __builder10.AddAttribute(110, "Typo", MudBlazor.Typo.body1);
                                                __builder10.AddAttribute(111, "ChildContent", (RenderFragment)((__builder11) => {
                                                    __builder11.OpenComponent<MemberManager.Blazor.Shared.Components.DisplayComponents.NullableTextDisplay>(112);
                                                    __builder11.AddAttribute(113, "Text", AppState.Person?.MemberInfo?.AlsoMemberOfLodgeNumber);
                                                    __builder11.CloseComponent();
                                                }));
                                                __builder10.CloseComponent();
                                            }));
                                            __builder9.CloseComponent();
                                            __builder9.AddMarkupContent(114, "\r\n                                        ");
                                            __builder9.OpenComponent<MudBlazor.MudItem>(115);
                                            __builder9.AddAttribute(116, "xs", 6);
                                            __builder9.AddAttribute(117, "ChildContent", (RenderFragment)((__builder10) => {
                                                __builder10.OpenComponent<MudBlazor.MudText>(118);
                                                __builder10.AddAttribute(119, "Typo", MudBlazor.Typo.body1);
                                                __builder10.AddAttribute(120, "ChildContent", (RenderFragment)((__builder11) => {
                                                    __builder11.AddMarkupContent(121, "<strong>RSAP #</strong>");
                                                }));
                                                __builder10.CloseComponent();
                                                __builder10.AddMarkupContent(122, "\r\n                                            ");
                                                __builder10.OpenComponent<MudBlazor.MudText>(123);
                                                __builder10.AddAttribute(124, "Typo", MudBlazor.Typo.body1);
                                                __builder10.AddAttribute(125, "ChildContent", (RenderFragment)((__builder11) => {
                                                    __builder11.OpenComponent<MemberManager.Blazor.Shared.Components.DisplayComponents.NullableTextDisplay>(126);
                                                    // The program id and status are joined as "id
                                                    // (status)"; for example, 12 and Active give "12
                                                    // (Active)". C# string concatenation treats null
                                                    // operands as empty, so when both are null the text
                                                    // is " ()" and the value passed here is never null.
                                                    __builder11.AddAttribute(127, "Text", AppState.Person?.MemberInfo?.RsapProgramId + " (" + AppState.Person?.MemberInfo?.RsapStatus + ")");
                                                    __builder11.CloseComponent();
                                                }));
                                                __builder10.CloseComponent();
                                            }));
                                            __builder9.CloseComponent();
                                        }));
                                        __builder8.CloseComponent();
                                    }));
                                    __builder7.CloseComponent();
                                }));
                                __builder6.CloseComponent();
                            }));
                            __builder5.CloseComponent();
                        }));
                        __builder4.CloseComponent();
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(128, "\r\n\r\n                ");
                    __builder3.OpenComponent<MudBlazor.MudItem>(129);
                    __builder3.AddAttribute(130, "xs", 12);
                    __builder3.AddAttribute(131, "lg", 9);
                    __builder3.AddAttribute(132, "ChildContent", (RenderFragment)((__builder4) => {
                        // KeepPanelsAlive keeps inactive tab panels rendered instead of recreating
                        // them, so child components in a hidden tab keep their state when the user
                        // switches tabs.
                        __builder4.OpenComponent<MudBlazor.MudTabs>(133);
                        __builder4.AddAttribute(134, "Border", true);
                        __builder4.AddAttribute(135, "Rounded", true);
                        __builder4.AddAttribute(136, "KeepPanelsAlive", true);
                        __builder4.AddAttribute(137, "ApplyEffectsToContainer", true);
                        __builder4.AddAttribute(138, "Position", MudBlazor.Position.Top);
                        __builder4.AddAttribute(139, "PanelClass", "pa-3 mud-height-full");
                        __builder4.AddAttribute(140, "Elevation", 6);
                        __builder4.AddAttribute(141, "ChildContent", (RenderFragment)((__builder5) => {
                            __builder5.OpenComponent<MudBlazor.MudTabPanel>(142);
                            __builder5.AddAttribute(143, "Text", "Trades");
                            __builder5.AddAttribute(144, "ChildContent", (RenderFragment)((__builder6) => {
                                // Quality-control members see a short note instead of the trade
                                // lists. All other members get trades and trade certifications,
                                // stacked with spacing 3.
                                if (AppState.PersonMemberInfo.IsQualityControlPersonnel)
                                {
                                    __builder6.OpenComponent<MudBlazor.MudText>(145);
                                    __builder6.AddAttribute(146, "ChildContent", (RenderFragment)((__builder7) => {
                                        __builder7.AddContent(147, "Not applicable to QCC members");
                                    }));
                                    __builder6.CloseComponent();
                                }
                                else
                                {
                                    __builder6.OpenComponent<MudBlazor.MudStack>(148);
                                    __builder6.AddAttribute(149, "Spacing", 3);
                                    __builder6.AddAttribute(150, "ChildContent", (RenderFragment)((__builder7) => {
                                        __builder7.OpenComponent<MemberManager.MemberPortal.Client.Pages.Person.PersonComponents.PersonTrades>(151);
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(152, "\r\n\r\n                                    ");
                                        __builder7.OpenComponent<MemberManager.MemberPortal.Client.Pages.Person.PersonComponents.PersonTradeCertifications>(153);
                                        __builder7.CloseComponent();
                                    }));
                                    __builder6.CloseComponent();
                                }
                            }));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(154, "\r\n                        ");
                            __builder5.OpenComponent<MudBlazor.MudTabPanel>(155);
                            __builder5.AddAttribute(156, "Text", "Tickets");
                            // The Tickets tab is disabled for quality-control members, in line
                            // with the New Ticket button being hidden for them. For everyone else
                            // it holds the PersonCourses list.
                            __builder5.AddAttribute(157, "Disabled", AppState.PersonMemberInfo.IsQualityControlPersonnel);
                            __builder5.AddAttribute(158, "ChildContent", (RenderFragment)((__builder6) => {
                                __builder6.OpenComponent<MemberManager.MemberPortal.Client.Pages.Person.PersonComponents.PersonCourses>(159);
                                __builder6.CloseComponent();
                            }));
                            __builder5.CloseComponent();
                        }));
                        __builder4.CloseComponent();
                    }));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }
        }));
        // ErrorContent is a RenderFragment<Exception>. The caught exception arrives as thrownError
        // and is turned into display text by AppUtilities.GetComponentRenderErrorMessage, rather
        // than the exception object itself being written into the markup.
        __builder.AddAttribute(160, "ErrorContent", (RenderFragment<System.Exception>)((thrownError) => (__builder2) => {
            __builder2.AddMarkupContent(161, "\r\n    ");
            __builder2.OpenComponent<MudBlazor.MudAlert>(162);
            __builder2.AddAttribute(163, "Severity", MudBlazor.Severity.Error);
            __builder2.AddAttribute(164, "Variant", MudBlazor.Variant.Text);
            __builder2.AddAttribute(165, "ChildContent", (RenderFragment)((__builder3) => {
                __builder3.AddContent(166, AppUtilities.GetComponentRenderErrorMessage(thrownError));
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(167, "\r\n");
        }));
        __builder.CloseComponent();
    }
}
