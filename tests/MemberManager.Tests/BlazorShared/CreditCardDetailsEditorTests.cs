/*
 * Renders the card details editor inside an EditForm, with the popover provider that MudBlazor
 * dropdowns need, then opens the Expiry Month select, clicks item 3 and expects the bound model's
 * ExpiryMonth to become 3.
 */
using Bunit;
using MemberManager.Blazor.Shared.Components.EditorComponents;
using MemberManager.Common.Accounting;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using MudBlazor.Services;

namespace MemberManager.Tests.BlazorShared;

/// <summary>
/// The card details editor inside an EditForm, as a caller page renders it.
/// </summary>
public class CreditCardDetailsEditorTests
{
    [Fact]
    public async Task PickingAnExpiryMonthSetsItOnTheBoundModel()
    {
        await using var context = new BunitContext();
        // Loose mode lets MudBlazor's JavaScript calls return defaults instead of failing because
        // none were set up.
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        context.Services.AddMudServices();
        var creditCard = new CreditCardDetailsModel();
        var page = context.Render(builder =>
        {
            builder.OpenComponent<MudPopoverProvider>(0);
            builder.CloseComponent();
            builder.OpenComponent<EditForm>(1);
            builder.AddComponentParameter(2, "Model", creditCard);
            // The form and the editor share one model, so the value the select writes is the one
            // the test asserts on.
            builder.AddComponentParameter(3, "ChildContent", (RenderFragment<EditContext>)(_ => editor =>
            {
                editor.OpenComponent<CreditCardDetailsEditor>(4);
                editor.AddComponentParameter(5, "CreditCard", creditCard);
                editor.CloseComponent();
            }));
            builder.CloseComponent();
        });

        page.FindComponents<MudSelect<int?>>().Single(select => select.Instance.Label == "Expiry Month").Find(".mud-input-control").Click();
        // The list opens in a later render, so the click is retried until exactly one open item
        // reads 3.
        page.WaitForAssertion(() => page.FindAll(".mud-popover-open .mud-list-item").Single(item => item.TextContent.Trim() == "3").Click());

        page.WaitForAssertion(() => Assert.Equal(3, creditCard.ExpiryMonth));
    }
}
