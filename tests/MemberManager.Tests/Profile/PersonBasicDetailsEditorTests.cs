/*
 * Exercises the profile edit page against one ServerApiFactory shared by every test in the class,
 * signed in as the member. A helper opens the editor, sets the preferred name and primary number,
 * and clicks Save. It sets each value through the MudTextField's SetText, so the field's mask and
 * validation run as for typing. The tests then check where the portal navigated and what the
 * stub's person record holds; the rejected cases must leave that record unchanged.
 */
using Bunit;
using MemberManager.MemberPortal.Client;
using MemberManager.Tests.Support;
using MudBlazor;

namespace MemberManager.Tests.Profile;

/// <summary>
/// Edit profile (/my-profile/edit) through the portal's own services against stubs/ServerApi.
/// </summary>
public class PersonBasicDetailsEditorTests(ServerApiFactory server) : IClassFixture<ServerApiFactory>
{
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

    /// <summary>
    /// Opens the editor and types into its fields as the user does (the phone field's mask included), then saves.
    /// </summary>
    private static async Task<IRenderedComponent<App>> EditAndSaveAsync(PortalContext portal, string preferredName, string primaryNumber)
    {
        var app = portal.RenderPage("my-profile/edit");
        // The Primary Number label appearing in the markup shows the form has loaded.
        app.WaitForAssertion(() => Assert.Contains("Primary Number", app.Markup), Timeout);
        foreach (var (label, text) in new[] { ("Preferred Name", preferredName), ("Primary Number", primaryNumber) })
        {
            // Fields are matched by their label, and First throws if a label is missing.
            var field = app.FindComponents<MudTextField<string>>().First(field => field.Instance.Label == label);
            // SetText changes component state, so it runs on the renderer's dispatcher through
            // InvokeAsync.
            await field.InvokeAsync(() => field.Instance.SetText(text));
        }
        app.FindAll("button").Single(button => button.TextContent.Trim() == "Save").Click();
        return app;
    }

    [Fact]
    public async Task SaveSendsTheEditAndTheProfileShowsIt()
    {
        await using var portal = new PortalContext(server, ServerApiFactory.Member);

        var app = await EditAndSaveAsync(portal, "Lex", "4035550199");

        // The card shows the mask's formatted number, (403) 555-0199, while the server gets the
        // ten plain digits 4035550199.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll(".mud-card"), card => card.TextContent.Contains("\"Lex\"  Alex Morgan") && card.TextContent.Contains("(403) 555-0199")), Timeout);
        Assert.Equal("my-profile", portal.CurrentPath);
        var person = server.Account(ServerApiFactory.Member).Person!;
        Assert.Equal(("Lex", "4035550199"), (person.PreferredName, person.PrimaryPhoneNumber!.Number));
    }

    /// <summary>
    /// An empty number fails the required rule and the five digits 78055 fail the ten-digit rule;
    /// either way the page stays on the editor and the stored preferred name is not the one typed.
    /// </summary>
    [Theory]
    [InlineData("", "The Phone # field is required.")]
    [InlineData("78055", "The phone number should have 10 digits")]
    public async Task ARejectedPrimaryNumberShowsItsMessageAndSendsNothing(string primaryNumber, string message)
    {
        await using var portal = new PortalContext(server, ServerApiFactory.Member);

        var app = await EditAndSaveAsync(portal, "Not sent", primaryNumber);

        app.WaitForAssertion(() => Assert.Contains(message, app.FindAll(".validation-message").Select(element => element.TextContent)));
        Assert.Equal("my-profile/edit", portal.CurrentPath);
        Assert.NotEqual("Not sent", server.Account(ServerApiFactory.Member).Person!.PreferredName);
    }
}
