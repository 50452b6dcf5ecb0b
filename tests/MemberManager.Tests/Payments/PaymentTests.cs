/*
 * Drives the member portal's payment pages end to end. Most tests build their own ServerApiFactory
 * and a PortalContext signed in as the member, render a route, and read the page as flattened
 * text. They then check both what is shown and what the stub's member account now holds. Helpers
 * find buttons by trimmed caption and pick MudBlazor select options by opening the select and
 * clicking the matching popover item. The tests that render own a fresh server, so adding charges,
 * paying or moving credits leaves nothing behind for the others. The last theory checks the
 * dues-section model's disabled flags directly, without rendering.
 */
using AngleSharp.Dom;
using Bunit;
using MemberManager.Data.DataContracts.Accounting;
using MemberManager.MemberPortal.Client;
using MemberManager.Tests.Support;

namespace MemberManager.Tests.Payments;

/// <summary>
/// The member's payments, payment editor, card payment and credit transfer, each opened in the portal through its own
/// services against a fresh stubs/ServerApi.
/// </summary>
public class PaymentTests
{
    /// <summary>
    /// Ids of payments the stub's member account already holds: the paid one is opened in the
    /// viewer and the open one is paid by card.
    /// </summary>
    private static readonly Guid PaidPaymentId = Guid.Parse("e0000000-0000-4000-8000-000000000001");

    private static readonly Guid OpenPaymentId = Guid.Parse("e0000000-0000-4000-8000-000000000002");

    /// <summary>
    /// Upper bound for each WaitForAssertion that waits on a server round trip; bUnit retries the
    /// assertion after every render until it passes or this time runs out.
    /// </summary>
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

    /// <summary>
    /// The texts the page shows, joined by single spaces.
    /// </summary>
    private static string Text(IRenderedComponent<App> app) =>
        string.Join(" ", app.Nodes.SelectMany(node => node.GetDescendantsAndSelf().OfType<IText>()).Select(text => text.Data.Trim()).Where(text => text != ""));

    /// <summary>
    /// Takes the last match in document order and throws if no button's trimmed text equals text;
    /// scope prefixes the selector with a container, as the card test does to reach the dialog's
    /// own Pay button.
    /// </summary>
    private static IElement Button(IRenderedComponent<App> app, string text, string scope = "") =>
        app.FindAll($"{scope} button").Last(button => button.TextContent.Trim() == text);

    /// <summary>
    /// Opens the select at position select among every MudBlazor select on the page, then retries
    /// until the open popover lists exactly one item with the given text and clicks it, so a
    /// missing or duplicated option keeps the wait failing.
    /// </summary>
    private static void Choose(IRenderedComponent<App> app, int select, string option)
    {
        app.FindAll(".mud-select .mud-input-control")[select].Click();
        app.WaitForAssertion(() => app.FindAll(".mud-popover-open .mud-list-item").Single(item => item.TextContent.Trim() == option).Click());
    }

    [Fact]
    public async Task MyPaymentsListsEachPaymentWithTheTotalOfItsChargesAndTheFeesOwed()
    {
        await using var server = new ServerApiFactory();
        await using var portal = new PortalContext(server, ServerApiFactory.Member);

        var app = portal.RenderPage("my-payments");

        // Only the first check waits for the list to load; the later ones read the same rendered
        // page once it has. Amounts use the current culture's currency format, as the page's text
        // is compared with them.
        app.WaitForAssertion(() => Assert.Contains("Payment # 1001 Paid", Text(app)), Timeout);
        Assert.Contains("DAs Owed 2 Outstanding Dues 2", Text(app));
        Assert.Contains($"Union Dues {90m:C} DAs {30m:C}", Text(app));
        Assert.Contains("Payment # 1002 Open", Text(app));
    }

    [Fact]
    public async Task ThePaymentViewerShowsThePaymentsChargesAndHowItWasPaid()
    {
        await using var server = new ServerApiFactory();
        await using var portal = new PortalContext(server, ServerApiFactory.Member);

        var app = portal.RenderPage($"my-payments/{PaidPaymentId}/view");

        app.WaitForAssertion(() => Assert.Contains($"2 x Death Assessment {30m:C}", Text(app)), Timeout);
        Assert.Contains($"Credit Card {120m:C}", Text(app));
    }

    [Fact]
    public async Task TheEditorAddsAnOutstandingChargeToANewPaymentAndRemovesItWithTheTotalFollowing()
    {
        await using var server = new ServerApiFactory();
        await using var portal = new PortalContext(server, ServerApiFactory.Member);
        // Held before rendering and read after the clicks to see what the stub recorded.
        var account = server.Account(ServerApiFactory.Member);

        var app = portal.RenderPage("my-payments/new");
        app.WaitForAssertion(() => Assert.Contains($"Subtotal: {0m:C}", Text(app)), Timeout);
        // Adds the first outstanding charge to the new payment; the test expects the stub to
        // create payment 1003 and the portal to move to that payment's route.
        app.Find("td .mud-button-filled-primary").Click();

        app.WaitForAssertion(() => Assert.Contains($"TOTAL {12.50m:C}", Text(app)), Timeout);
        var payment = account.Payments.Single(payment => payment.PaymentNumber == 1003);
        Assert.Equal($"my-payments/{payment.IncomingPaymentId}", portal.CurrentPath);
        Assert.Equal(12.50m, payment.TotalCharged);

        // The remove button is the last filled error button in the table; removing the only charge
        // empties the payment and the 12.50 charge goes back to the account's outstanding list.
        app.FindAll("td .mud-button-filled-error").Last().Click();

        app.WaitForAssertion(() => Assert.Contains($"TOTAL {0m:C}", Text(app)), Timeout);
        Assert.Empty(payment.Charges);
        Assert.Contains(account.OutstandingCharges, charge => charge.UnitCost == 12.50m);
    }

    [Fact]
    public async Task AfterTheSummaryRemovesTheDeathAssessmentsChargeChoosingTheSameNumberAddsItBack()
    {
        await using var server = new ServerApiFactory();
        await using var portal = new PortalContext(server, ServerApiFactory.Member);
        var app = portal.RenderPage("my-payments/new");
        app.WaitForAssertion(() => Assert.Contains("# to Purchase", Text(app)), Timeout);
        // The second select on the page is the death assessments count; choosing 2 at 30 each way
        // adds a 30 charge.
        Choose(app, 1, $"2 = {30m:C}");
        app.WaitForAssertion(() => Assert.Contains($"TOTAL {30m:C}", Text(app)), Timeout);

        app.FindAll("td .mud-button-filled-error").Last().Click();
        app.WaitForAssertion(() => Assert.Contains($"TOTAL {0m:C}", Text(app)), Timeout);
        // Waits for the count select to be shown again, since Choose clicks whatever select sits
        // at position 1 at that moment.
        app.WaitForAssertion(() => Assert.Contains("# to Purchase", Text(app)), Timeout);
        Choose(app, 1, $"2 = {30m:C}");

        app.WaitForAssertion(() => Assert.Contains($"TOTAL {30m:C}", Text(app)), Timeout);
    }

    [Theory]
    [InlineData(false, "Open")]
    [InlineData(true, "Paid")]
    public async Task PayingByCardIsDeclinedAndLeavesThePaymentOpenUnlessTheBillingApproves(bool approves, string status)
    {
        await using var server = new ServerApiFactory();
        await using var portal = new PortalContext(server, ServerApiFactory.Member);
        // Switches the stub billing's answer. With false, the page shows Payment Failed and the
        // payment stays Open with 0 paid. With true, the payment becomes Paid with 45 paid and the
        // card line shows 45.
        server.State.Billing.ApprovesCards = approves;
        var payment = server.Account(ServerApiFactory.Member).Payments.Single(payment => payment.IncomingPaymentId == OpenPaymentId);

        var app = portal.RenderPage($"my-payments/{OpenPaymentId}");
        // Waits until Pay is enabled before clicking it.
        app.WaitForAssertion(() => Assert.False(Button(app, "Pay").HasAttribute("disabled")), Timeout);
        Button(app, "Pay").Click();
        app.WaitForAssertion(() => Assert.Contains($"Charge Amount: {45m:C}", Text(app)));
        // Dialog inputs are addressed by position: the first is the cardholder name, the second
        // the card number and the last the security code; any fields between them are left
        // untouched.
        var inputs = app.FindAll(".mud-dialog input");
        inputs[0].Change("Alex Morgan");
        inputs[1].Change("4111111111111111");
        inputs[^1].Change("123");
        Button(app, "Pay", ".mud-dialog").Click();

        app.WaitForAssertion(() => Assert.Contains(approves ? $"Credit Card {45m:C}" : "Payment Failed", Text(app)), Timeout);
        Assert.Equal(status, payment.PaymentStatus);
        Assert.Equal(approves ? 45m : 0m, payment.TotalPaid);
    }

    /// <summary>
    /// The member starts with 90 of credit available, and the balances are dues 90 and death
    /// assessments 15. Moving 40 leaves dues at 90 - 40 = 50, raises death assessments to 15 + 40 =
    /// 55, and returns Home. Moving 90.01 is over the 90 available, so the page stays on
    /// transfer-credits showing Invalid amount and both balances stay as they were.
    /// </summary>
    [Theory]
    [InlineData("40", "Home", 50, 55)]
    [InlineData("90.01", "transfer-credits", 90, 15)]
    public async Task TransferringCreditsMovesThemUnlessTheAmountIsOverTheCreditAvailable(string amount, string path, decimal duesCredits, decimal deathAssessmentCredits)
    {
        await using var server = new ServerApiFactory();
        await using var portal = new PortalContext(server, ServerApiFactory.Member);
        // UnionFees keeps deposits and withdrawals apart; the asserts take their differences as
        // the balances.
        var fees = server.Account(ServerApiFactory.Member).UnionFees!;

        var app = portal.RenderPage("transfer-credits");
        app.WaitForAssertion(() => Assert.Contains($"Credits Available {90m:C}", Text(app)), Timeout);
        Choose(app, 0, "Dues");
        Choose(app, 1, "Death Assessments");
        // The amount field is the last input on the page.
        app.FindAll("input")[^1].Change(amount);
        app.Find("textarea").Change("Moving credit");
        Button(app, "Save").Click();

        app.WaitForAssertion(() => Assert.Contains(path == "Home" ? $"Dues Credits {duesCredits:C}" : "Invalid amount", Text(app)), Timeout);
        Assert.Equal(path, portal.CurrentPath);
        Assert.Equal(duesCredits, fees.DuesCreditDeposits - fees.DuesCreditWithdrawals);
        Assert.Equal(deathAssessmentCredits, fees.DeathAssessmentCreditDeposits - fees.DeathAssessmentCreditWithdrawals);
    }

    /// <summary>
    /// Each flag is true only when both its maximum count and its maximum custom amount are zero; a
    /// count of 3 or an amount of 120 on its own keeps the section enabled. The amount is passed as
    /// a double because an attribute argument can't be decimal, and it is cast back on the model.
    /// </summary>
    [Theory]
    [InlineData(0L, 0d, true, true)]
    [InlineData(0L, 120d, false, false)]
    [InlineData(3L, 0d, false, false)]
    public void ADuesSectionIsDisabledOnlyWhenNeitherACountNorACustomAmountMayBePaid(long countAllowed, double amountAllowed, bool unionDuesDisabled, bool deathAssessmentsDisabled)
    {
        var model = new IncomingPaymentModalDuesSectionModel
        {
            MaximumUnionDuesCountAllowed = countAllowed,
            MaximumCustomUnionDuesAmountAllowed = (decimal)amountAllowed,
            MaximumDeathAssessmentsCountAllowed = countAllowed,
            MaximumCustomDeathAssessmentAmountAllowed = (decimal)amountAllowed,
        };

        Assert.Equal((unionDuesDisabled, deathAssessmentsDisabled), (model.IsUnionDuesPaymentDisabled, model.IsDeathAssessmentPaymentDisabled));
    }
}
