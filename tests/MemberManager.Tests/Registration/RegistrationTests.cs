/*
 * Covers registration for a new user and for an existing registrant, each test with its own
 * ServerApiFactory so account changes don't leak between tests. Some values the user would type
 * are written straight into the state container's registration model, which the details page hands
 * over, before the button is clicked. Assertions read the stub's account and stored documents to
 * see what the portal sent, and the portal's current path to see where it went next. Register
 * seeds a saved, unsubmitted registration so that the trade and submit tests start past the
 * details step.
 */
using Bunit;
using MemberManager.Common;
using MemberManager.Data.DataContracts.Web;
using MemberManager.MemberPortal.Client.Pages.Home.HomeComponents;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.Tests.Support;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;

namespace MemberManager.Tests.Registration;

/// <summary>
/// Registration of a new member through the portal's pages and services against a fresh stubs/ServerApi each test.
/// </summary>
public class RegistrationTests
{
    /// <summary>
    /// Upper bound for each retried wait on the stub server.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

    /// <summary>
    /// Gives the new user a saved, unsubmitted Field registration, as the basic details page leaves it.
    /// </summary>
    private static RegistrantDto Register(ServerApiFactory server) => server.Account(ServerApiFactory.NewUser).Registrant = new RegistrantDto
    {
        RegistrantId = Guid.NewGuid(), FirstName = "Jamie", LastName = "Chen", RegistrantType = RegistrantTypeNames.Field,
        EmailAddress = ServerApiFactory.NewUser, RegistrationSource = "Member Portal",
    };

    [Fact]
    public async Task TheProfileShowsTheRegistrantsDetailsAndTrade()
    {
        await using var server = new ServerApiFactory();
        await using var portal = new PortalContext(server, ServerApiFactory.Registrant);

        var app = portal.RenderPage("registration/my-profile");

        // The registrant's file number appearing shows the trade section loaded; the submitted
        // notice appears because the seeded registrant is submitted, the state that another test
        // turns off.
        app.WaitForAssertion(() => Assert.Contains("JM-77120", app.Markup), Wait);
        Assert.Contains("Sam Patel", app.Markup);
        Assert.Contains("Journeyperson Boilermaker", app.Markup);
        Assert.Contains("Your registration has been submitted", app.Markup);
    }

    [Fact]
    public async Task SavingBasicDetailsCreatesTheRegistrationAndReturnsToTheProfile()
    {
        await using var server = new ServerApiFactory();
        await using var portal = new PortalContext(server, ServerApiFactory.NewUser);
        var app = portal.RenderPage("registration/my-details");
        // The success button appearing shows the page has loaded and given its model to the state
        // container.
        app.WaitForElement("button.mud-button-filled-success", Wait);

        // The page hands its form's model to AppState; the fields below are what the user types.
        var model = portal.Services.GetRequiredService<IMemberPortalApplicationStateContainer>().Registration;
        (model.FirstName, model.LastName, model.Gender, model.BirthDate, model.RegistrantType) = ("Jamie", "Chen", "Female", new DateOnly(1990, 5, 17), RegistrantTypeNames.Field);
        (model.Address.Address1, model.Address.City, model.Address.RegionCode, model.Address.PostalCode) = ("12 Jasper Avenue", "Edmonton", "AB", "T5J 1A1");
        (model.PrimaryPhoneNumber!.Number, model.PrimaryPhoneNumber.NumberType) = ("(780) 555-0123", "Mobile");
        // Clicking validates the values set above and then saves.
        app.Find("button.mud-button-filled-success").Click();

        app.WaitForAssertion(() => Assert.Equal("registration/my-profile", portal.CurrentPath), Wait);
        var saved = server.Account(ServerApiFactory.NewUser).Registrant!;
        // The phone entered as (780) 555-0123 arrives at the server as the digits 7805550123; any
        // non-empty registrant id passes.
        Assert.Equal((ServerApiFactory.NewUser, "Edmonton", "7805550123"), (saved.EmailAddress, saved.Address.City, saved.PrimaryPhoneNumber!.Number));
        Assert.NotEqual(Guid.Empty, saved.RegistrantId);
    }

    [Fact]
    public async Task BasicDetailsWithARequiredFieldLeftEmptyShowItsMessageAndSendNothing()
    {
        await using var server = new ServerApiFactory();
        await using var portal = new PortalContext(server, ServerApiFactory.NewUser);
        var app = portal.RenderPage("registration/my-details");

        // Saving with nothing filled in fails validation, so the page stays and the account still
        // has no registrant.
        app.WaitForElement("button.mud-button-filled-success", Wait).Click();

        app.WaitForAssertion(() => Assert.Contains("The First Name field is required.", app.Markup), Wait);
        Assert.Equal("registration/my-details", portal.CurrentPath);
        Assert.Null(server.Account(ServerApiFactory.NewUser).Registrant);
    }

    [Fact]
    public async Task ATradeWithACertificateFileArrivesAtTheServer()
    {
        await using var server = new ServerApiFactory();
        var registrant = Register(server);
        await using var portal = new PortalContext(server, ServerApiFactory.NewUser);
        var app = portal.RenderPage("registration/my-trade");
        // Waits until both trade selects are enabled before setting them.
        app.WaitForAssertion(() => Assert.Equal([false, false], app.FindComponents<MudSelect<int?>>().Select(select => select.Instance.Disabled)), Wait);

        // ValueChanged is raised on the renderer's dispatcher with 1, first on the first select
        // and then on the second.
        await app.InvokeAsync(() => app.FindComponents<MudSelect<int?>>()[0].Instance.ValueChanged.InvokeAsync(1));
        await app.InvokeAsync(() => app.FindComponents<MudSelect<int?>>()[1].Instance.ValueChanged.InvokeAsync(1));
        var certificate = "%PDF-1.4 certificate"u8.ToArray();
        // WaitForComponent waits for the file input to render before uploading to it.
        app.WaitForComponent<InputFile>(Wait).UploadFiles(InputFileContent.CreateFromBinary(certificate, "certificate.pdf", contentType: "application/pdf"));
        app.WaitForAssertion(() => Assert.Contains("certificate.pdf", app.Markup), Wait);
        app.Find("button.mud-button-filled-success").Click();

        app.WaitForAssertion(() => Assert.Equal("registration/my-profile", portal.CurrentPath), Wait);
        var trade = server.Account(ServerApiFactory.NewUser).RegistrantTrade!;
        // The trade is linked to the seeded registrant by id, carries classification 1 and the
        // uploaded name, and the stored bytes match the certificate.
        Assert.Equal((registrant.RegistrantId, 1, "certificate.pdf"), (trade.RegistrantId, trade.TradeClassificationTypeId, trade.JourneymanFileDocument!.DocumentFileName));
        Assert.Equal(certificate, server.State.StoredDocuments[trade.JourneymanFileStoredDocumentId!.Value].DocumentData);
    }

    [Fact]
    public async Task AStoredCertificateFlaggedForDeletionIsDropped()
    {
        await using var server = new ServerApiFactory();
        // Marks the seeded registrant as not yet submitted before the portal loads it.
        server.Account(ServerApiFactory.Registrant).Registrant!.IsSubmitted = false;
        await using var portal = new PortalContext(server, ServerApiFactory.Registrant);
        var app = portal.RenderPage("registration/my-trade");

        // The error button flags the stored certificate for deletion and Save sends the trade
        // without it; the file number is kept.
        app.WaitForElement("button.mud-button-filled-error", Wait).Click();
        app.Find("button.mud-button-filled-success").Click();

        app.WaitForAssertion(() => Assert.Equal("registration/my-profile", portal.CurrentPath), Wait);
        var trade = server.Account(ServerApiFactory.Registrant).RegistrantTrade!;
        Assert.Equal(("JM-77120", null, null), (trade.JourneymanFileNumber, trade.JourneymanFileStoredDocumentId, trade.JourneymanFileDocument));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public async Task SubmittingIsAllowedWhileTheFeatureIsOn(bool isSubmittingRegistrationEnabled)
    {
        await using var server = new ServerApiFactory();
        // The feature flag is set on the stub's configuration before the portal is created.
        server.State.Configuration.MemberPortalFeatureConfiguration.IsSubmittingRegistrationEnabled = isSubmittingRegistrationEnabled;
        var registrant = Register(server);
        // Seeds a trade for the same registrant, so the profile has a trade as well as basic
        // details.
        server.Account(ServerApiFactory.NewUser).RegistrantTrade = new RegistrantTradeDto { RegistrantId = registrant.RegistrantId, RegistrantTradeId = Guid.NewGuid(), TradeClassificationTypeId = 1 };
        await using var portal = new PortalContext(server, ServerApiFactory.NewUser);
        var app = portal.RenderPage("registration/my-profile");
        var submit = app.WaitForElement("button.mud-button-filled-success", Wait);

        // With the feature off, the button is disabled and a notice explains why; the test ends
        // there.
        if (!isSubmittingRegistrationEnabled)
        {
            Assert.True(submit.HasAttribute("disabled"));
            Assert.Contains("The Registration Submission feature is currently disabled.", app.Markup);
            return;
        }
        submit.Click();
        // Confirms the submission through the dialog's primary button.
        app.WaitForElement(".mud-dialog button.mud-button-filled-primary", Wait).Click();

        var appState = portal.Services.GetRequiredService<IMemberPortalApplicationStateContainer>();
        // registrant is the same object the stub's account holds, so the stub's change to it is
        // seen here as well as on the state container's copy.
        app.WaitForAssertion(() => Assert.True(appState.Registration.IsSubmitted), Wait);
        Assert.True(registrant.IsSubmitted);
        Assert.Contains("Your registration has been submitted", app.Markup);
        // No enabled link back to the details page remains once the registration is submitted.
        Assert.Empty(app.FindAll("a[href='registration/my-details']:not([disabled])"));
        // RegistrantStatusMessage is rendered on its own, with the registration cascaded under the
        // name it expects, and shows the thank-you text for a submitted registration.
        var status = portal.Render<RegistrantStatusMessage>(parameters => parameters
            .AddCascadingValue("MainLayout-CascadedRegistrant", appState.Registration));
        Assert.Contains("Thank you for submitting your application", status.Markup);
    }

    /// <summary>
    /// A disabled account sees its notice on the root route; a context with a null email opens
    /// no-person and sees the unable-to-load message.
    /// </summary>
    [Theory]
    [InlineData(ServerApiFactory.Disabled, "", "This User Account has been disabled.")]
    [InlineData(null, "no-person", "we seem to be unable to load your profile information")]
    public async Task TheAccountDisabledAndNoPersonPagesShowTheirMessages(string? email, string url, string message)
    {
        await using var server = new ServerApiFactory();
        await using var portal = new PortalContext(server, email);

        var app = portal.RenderPage(url);

        app.WaitForAssertion(() => Assert.Contains(message, app.Markup), Wait);
    }
}
