/*
 * Renders a person's payments as a vertical stack of cards, one per element of the inherited Items
 * sequence, and shows a single "No records to display." card when that sequence has no elements.
 * Each card has a header with the payment number and a colored status. Below it sits a responsive
 * grid of date, payer and currency fields, ending with a total and a View button. The View button
 * hands its own card's payment to the inherited OnEdit callback, so the hosting page decides what
 * viewing a payment does. Markup is built directly through RenderTreeBuilder calls. The integer
 * first argument of each call is a sequence number, and it must stay unique and unchanged so
 * Blazor's diffing can match frames from one render to the next.
 */
using System.Linq;
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Data.DataContracts.Accounting;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Payments;

/// <summary>
/// The class adds no state of its own. The payment list and the edit callback it reads come from
/// PersonPaymentsViewBase, and its only member is the render method.
/// </summary>
public class PersonPaymentsMobileView : PersonPaymentsViewBase
{
    /// <summary>
    /// The tree is built in one pass. A branch on whether Items has any element chooses between the
    /// card stack, which uses sequence numbers 0 to 137, and the empty-state card, which uses 138
    /// to 146. Because the two branches share no sequence numbers, Blazor treats a switch between
    /// them as removing one subtree and inserting the other.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // An empty sequence falls through to the else branch. Any() stops at the first element it
        // finds, and the foreach below then enumerates Items from the start.
        if (Items.Any())
        {
            // The outer stack separates the cards with MudBlazor spacing step 3. It also adds the
            // mb-3 utility class, which leaves a bottom margin under the last card.
            __builder.OpenComponent<MudStack>(0);
            __builder.AddComponentParameter(1, "Spacing", 3);
            __builder.AddComponentParameter(2, "Class", "mb-3");
            // ChildContent is a RenderFragment lambda. It runs when MudStack renders its content,
            // not at this point, so the loop and every payment value are read during that child
            // render.
            __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder2 =>
            {
                // Every iteration reuses sequence numbers 4 through 137. Blazor pairs repeated
                // frames by position, so inserting or removing a payment in the middle of Items
                // makes the later cards update in place with a different payment's data instead of
                // moving.
                foreach (var payment in Items)
                {
                    // Elevation 6 gives each payment card the same shadow depth as the empty-state
                    // card in the else branch.
                    __builder2.OpenComponent<MudBlazor.MudCard>(4);
                    __builder2.AddComponentParameter(5, "Elevation", 6);
                    __builder2.AddAttribute(6, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder3 =>
                    {
                        __builder3.OpenComponent<MudBlazor.MudCardHeader>(7);
                        // The header holds one row. Justify.SpaceBetween pushes the payment number
                        // to the left edge and the status to the right edge.
                        __builder3.AddAttribute(8, "CardHeaderContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder4 =>
                        {
                            __builder4.OpenComponent<MudBlazor.MudStack>(9);
                            __builder4.AddComponentParameter(10, "Row", true);
                            __builder4.AddComponentParameter(11, "Justify", (MudBlazor.Justify?)MudBlazor.Justify.SpaceBetween);
                            __builder4.AddAttribute(12, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder5 =>
                            {
                                // The payment number shows its label inline at h5. It uses a fixed
                                // spacing of 2 between label and value instead of even spacing.
                                __builder5.OpenComponent<LabelWithDataDisplay>(13);
                                __builder5.AddComponentParameter(14, "LabelText", "Payment #");
                                __builder5.AddComponentParameter(15, "LabelTextTypo", MudBlazor.Typo.h5);
                                __builder5.AddComponentParameter(16, "Horizontal", true);
                                __builder5.AddComponentParameter(17, "HorizontalEvenSpacing", false);
                                __builder5.AddComponentParameter(18, "HorizontalSpacing", 2);
                                __builder5.AddComponentParameter(19, "DataText", payment.PaymentNumber.ToString());
                                __builder5.AddComponentParameter(20, "DataTextTypo", MudBlazor.Typo.h5);
                                __builder5.CloseComponent();

                                // This whitespace text frame sits between the two header displays
                                // as inline content. Like any other frame, it takes its own
                                // sequence number in the order.
                                __builder5.AddMarkupContent(21, "\r\n\r\n                            ");

                                // The status display sets no LabelText, so only the status value
                                // appears. It is shown at h5 to match the payment number beside
                                // it.
                                __builder5.OpenComponent<LabelWithDataDisplay>(22);
                                __builder5.AddComponentParameter(23, "Horizontal", true);
                                __builder5.AddComponentParameter(24, "HorizontalEvenSpacing", false);
                                __builder5.AddComponentParameter(25, "HorizontalSpacing", 2);
                                __builder5.AddComponentParameter(26, "DataText", payment.PaymentStatus);
                                // The comparison is an exact, case-sensitive string match. "Paid"
                                // renders in the Success color, and any other value, such as
                                // "paid" or null, renders in Warning.
                                __builder5.AddComponentParameter(27, "DataTextColor", payment.PaymentStatus == "Paid" ? MudBlazor.Color.Success : MudBlazor.Color.Warning);
                                __builder5.AddComponentParameter(28, "DataTextTypo", MudBlazor.Typo.h5);
                                __builder5.CloseComponent();
                            }));
                            __builder4.CloseComponent();
                        }));
                        __builder3.CloseComponent();

                        __builder3.AddMarkupContent(29, "\r\n                ");

                        // The card body lays out eight labelled fields in four paired groups,
                        // followed by a full-width row with the View button and the total.
                        __builder3.OpenComponent<MudBlazor.MudCardContent>(30);
                        __builder3.AddAttribute(31, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder4 =>
                        {
                            // Spacing 1 keeps the gaps between the four groups tight. The nested
                            // grids inside each group keep MudGrid's default spacing.
                            __builder4.OpenComponent<MudBlazor.MudGrid>(32);
                            __builder4.AddComponentParameter(33, "Spacing", 1);
                            __builder4.AddAttribute(34, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder5 =>
                            {
                                __builder5.OpenComponent<MudBlazor.MudItem>(35);
                                // Each group spans all 12 columns on extra-small screens and 6 of
                                // 12 from sm upward. Phones therefore show one pair of fields per
                                // row, and wider screens show two pairs, four fields, per row.
                                __builder5.AddComponentParameter(36, "xs", 12);
                                __builder5.AddComponentParameter(37, "sm", 6);
                                __builder5.AddAttribute(38, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder6 =>
                                {
                                    // This inner grid splits the group into two xs=6 halves, so
                                    // the two fields of a pair sit side by side at every width.
                                    __builder6.OpenComponent<MudBlazor.MudGrid>(39);
                                    __builder6.AddAttribute(40, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder7 =>
                                    {
                                        __builder7.OpenComponent<MudBlazor.MudItem>(41);
                                        __builder7.AddComponentParameter(42, "xs", 6);
                                        __builder7.AddAttribute(43, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder8 =>
                                        {
                                            __builder8.OpenComponent<LabelWithDataDisplay>(44);
                                            __builder8.AddComponentParameter(45, "LabelText", "Payment Date");
                                            // The ?. operator gives DataText null when CreatedOn
                                            // has no value. Otherwise the "MMM d, yyyy" pattern
                                            // produces an abbreviated month name, the day without
                                            // a leading zero and a four-digit year, using the
                                            // current culture's month names.
                                            __builder8.AddComponentParameter(46, "DataText", payment.CreatedOn?.ToString("MMM d, yyyy"));
                                            __builder8.CloseComponent();
                                        }));
                                        __builder7.CloseComponent();

                                        __builder7.AddMarkupContent(47, "\r\n                                ");

                                        __builder7.OpenComponent<MudBlazor.MudItem>(48);
                                        __builder7.AddComponentParameter(49, "xs", 6);
                                        __builder7.AddAttribute(50, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder8 =>
                                        {
                                            __builder8.OpenComponent<LabelWithDataDisplay>(51);
                                            __builder8.AddComponentParameter(52, "LabelText", "Payer");
                                            // Payer is passed through as it is, with no formatting
                                            // or null substitution.
                                            __builder8.AddComponentParameter(53, "DataText", payment.Payer);
                                            __builder8.CloseComponent();
                                        }));
                                        __builder7.CloseComponent();
                                    }));
                                    __builder6.CloseComponent();
                                }));
                                __builder5.CloseComponent();

                                __builder5.AddMarkupContent(54, "\r\n                        ");

                                __builder5.OpenComponent<MudBlazor.MudItem>(55);
                                __builder5.AddComponentParameter(56, "xs", 12);
                                __builder5.AddComponentParameter(57, "sm", 6);
                                __builder5.AddAttribute(58, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder6 =>
                                {
                                    __builder6.OpenComponent<MudBlazor.MudGrid>(59);
                                    __builder6.AddAttribute(60, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder7 =>
                                    {
                                        __builder7.OpenComponent<MudBlazor.MudItem>(61);
                                        __builder7.AddComponentParameter(62, "xs", 6);
                                        __builder7.AddAttribute(63, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder8 =>
                                        {
                                            __builder8.OpenComponent<LabelWithDataDisplay>(64);
                                            __builder8.AddComponentParameter(65, "LabelText", "Pay Period");
                                            // Pay Period uses the same date pattern and the same
                                            // null handling as Payment Date above.
                                            __builder8.AddComponentParameter(66, "DataText", payment.PayPeriod?.ToString("MMM d, yyyy"));
                                            __builder8.CloseComponent();
                                        }));
                                        __builder7.CloseComponent();

                                        __builder7.AddMarkupContent(67, "\r\n                                ");

                                        __builder7.OpenComponent<MudBlazor.MudItem>(68);
                                        __builder7.AddComponentParameter(69, "xs", 6);
                                        __builder7.AddAttribute(70, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder8 =>
                                        {
                                            __builder8.OpenComponent<LabelWithDataDisplay>(71);
                                            __builder8.AddComponentParameter(72, "LabelText", "Union Dues");
                                            // The "C" format renders the amount as currency in the
                                            // current culture. For example, 1234.5 under en-US
                                            // becomes "$1,234.50". A null UnionDues leaves
                                            // DataText null.
                                            __builder8.AddComponentParameter(73, "DataText", payment.UnionDues?.ToString("C"));
                                            __builder8.CloseComponent();
                                        }));
                                        __builder7.CloseComponent();
                                    }));
                                    __builder6.CloseComponent();
                                }));
                                __builder5.CloseComponent();

                                __builder5.AddMarkupContent(74, "\r\n\r\n                        ");

                                __builder5.OpenComponent<MudBlazor.MudItem>(75);
                                __builder5.AddComponentParameter(76, "xs", 12);
                                __builder5.AddComponentParameter(77, "sm", 6);
                                __builder5.AddAttribute(78, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder6 =>
                                {
                                    __builder6.OpenComponent<MudBlazor.MudGrid>(79);
                                    __builder6.AddAttribute(80, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder7 =>
                                    {
                                        __builder7.OpenComponent<MudBlazor.MudItem>(81);
                                        __builder7.AddComponentParameter(82, "xs", 6);
                                        __builder7.AddAttribute(83, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder8 =>
                                        {
                                            __builder8.OpenComponent<LabelWithDataDisplay>(84);
                                            // The label text is shown exactly as written. The
                                            // value beside it is DeathAssessments, in the same
                                            // currency format as the other amounts.
                                            __builder8.AddComponentParameter(85, "LabelText", "DAs");
                                            __builder8.AddComponentParameter(86, "DataText", payment.DeathAssessments?.ToString("C"));
                                            __builder8.CloseComponent();
                                        }));
                                        __builder7.CloseComponent();

                                        __builder7.AddMarkupContent(87, "\r\n                                ");

                                        __builder7.OpenComponent<MudBlazor.MudItem>(88);
                                        __builder7.AddComponentParameter(89, "xs", 6);
                                        __builder7.AddAttribute(90, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder8 =>
                                        {
                                            __builder8.OpenComponent<LabelWithDataDisplay>(91);
                                            __builder8.AddComponentParameter(92, "LabelText", "Working Dues");
                                            __builder8.AddComponentParameter(93, "DataText", payment.WorkingDues?.ToString("C"));
                                            __builder8.CloseComponent();
                                        }));
                                        __builder7.CloseComponent();
                                    }));
                                    __builder6.CloseComponent();
                                }));

                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(94, "\r\n                        ");

                                __builder5.OpenComponent<MudBlazor.MudItem>(95);
                                __builder5.AddComponentParameter(96, "xs", 12);
                                __builder5.AddComponentParameter(97, "sm", 6);
                                __builder5.AddAttribute(98, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder6 =>
                                {
                                    __builder6.OpenComponent<MudBlazor.MudGrid>(99);
                                    __builder6.AddAttribute(100, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder7 =>
                                    {
                                        __builder7.OpenComponent<MudBlazor.MudItem>(101);
                                        __builder7.AddComponentParameter(102, "xs", 6);
                                        __builder7.AddAttribute(103, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder8 =>
                                        {
                                            __builder8.OpenComponent<LabelWithDataDisplay>(104);
                                            __builder8.AddComponentParameter(105, "LabelText", "Initiation Fees");
                                            // Initiation Fees and Other Fees form the fourth and
                                            // last paired group, and both use the same nullable
                                            // currency formatting.
                                            __builder8.AddComponentParameter(106, "DataText", payment.InitiationFees?.ToString("C"));
                                            __builder8.CloseComponent();
                                        }));
                                        __builder7.CloseComponent();

                                        __builder7.AddMarkupContent(107, "\r\n                                ");

                                        __builder7.OpenComponent<MudBlazor.MudItem>(108);
                                        __builder7.AddComponentParameter(109, "xs", 6);
                                        __builder7.AddAttribute(110, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder8 =>
                                        {
                                            __builder8.OpenComponent<LabelWithDataDisplay>(111);
                                            __builder8.AddComponentParameter(112, "LabelText", "Other Fees");
                                            __builder8.AddComponentParameter(113, "DataText", payment.OtherFees?.ToString("C"));
                                            __builder8.CloseComponent();
                                        }));
                                        __builder7.CloseComponent();
                                    }));
                                    __builder6.CloseComponent();
                                }));
                                __builder5.CloseComponent();

                                __builder5.AddMarkupContent(114, "\r\n\r\n                        ");

                                // This item spans all 12 columns at both the xs and sm widths. As
                                // a result, the button and the total take their own row beneath
                                // the four groups.
                                __builder5.OpenComponent<MudBlazor.MudItem>(115);
                                __builder5.AddComponentParameter(116, "xs", 12);
                                __builder5.AddComponentParameter(117, "sm", 12);
                                __builder5.AddAttribute(118, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder6 =>
                                {
                                    __builder6.OpenComponent<MudBlazor.MudStack>(119);
                                    __builder6.AddComponentParameter(120, "Row", true);
                                    __builder6.AddComponentParameter(121, "Justify", (MudBlazor.Justify?)MudBlazor.Justify.SpaceBetween);
                                    __builder6.AddAttribute(122, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder7 =>
                                    {
                                        __builder7.OpenComponent<MudBlazor.MudButton>(123);
                                        __builder7.AddComponentParameter(124, "Variant", MudBlazor.Variant.Filled);
                                        __builder7.AddComponentParameter(125, "ButtonType", MudBlazor.ButtonType.Button);
                                        __builder7.AddComponentParameter(126, "Color", MudBlazor.Color.Primary);
                                        __builder7.AddComponentParameter(127, "Size", MudBlazor.Size.Medium);
                                        // align-self-center centers the button on the row's cross
                                        // axis, lining it up with the total display next to it.
                                        __builder7.AddComponentParameter(128, "Class", "align-self-center");
                                        // The lambda captures the loop variable payment. C# gives
                                        // each foreach iteration its own variable, so every View
                                        // button invokes OnEdit with its own card's payment rather
                                        // than the last one in the list. Passing this as the
                                        // receiver makes Blazor re-render this component after the
                                        // callback completes.
                                        __builder7.AddComponentParameter(129, "OnClick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => OnEdit.InvokeAsync(payment)));
                                        __builder7.AddAttribute(130, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder8 =>
                                        {
                                            // The button caption "View" is emitted as static
                                            // markup, together with its surrounding whitespace.
                                            __builder8.AddMarkupContent(131, "\r\n                                    View\r\n                                ");
                                        }));
                                        __builder7.CloseComponent();

                                        __builder7.AddMarkupContent(132, "\r\n                                \r\n                                ");

                                        // Unlike the header displays, the total sets no Horizontal
                                        // option. Its label and value both use h6, one step
                                        // smaller than the h5 used for the payment number and
                                        // status.
                                        __builder7.OpenComponent<LabelWithDataDisplay>(133);
                                        __builder7.AddComponentParameter(134, "LabelText", "Total");
                                        __builder7.AddComponentParameter(135, "LabelTextTypo", MudBlazor.Typo.h6);
                                        // The total is formatted as currency like the other
                                        // amounts. This view shows the Total value it is given and
                                        // does not add up the individual fee fields.
                                        __builder7.AddComponentParameter(136, "DataText", payment.Total?.ToString("C"));
                                        __builder7.AddComponentParameter(137, "DataTextTypo", MudBlazor.Typo.h6);
                                        __builder7.CloseComponent();
                                    }));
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
            // The outer stack is closed only after the loop, so every payment card becomes a child
            // of the same MudStack.
            __builder.CloseComponent();
        }
        else
        {
            // The empty-state card uses its own sequence range, 138 to 146, which never overlaps
            // the numbers used by the list branch.
            __builder.OpenComponent<MudBlazor.MudCard>(138);
            __builder.AddComponentParameter(139, "Elevation", 6);
            __builder.AddAttribute(140, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<MudBlazor.MudCardContent>(141);
                __builder2.AddAttribute(142, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder3 =>
                {
                    __builder3.OpenComponent<MudBlazor.MudText>(143);
                    __builder3.AddComponentParameter(144, "Typo", MudBlazor.Typo.body1);
                    __builder3.AddAttribute(145, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder4 =>
                    {
                        // The message is inserted as raw markup, so the strong tag renders as bold
                        // text instead of being escaped and shown literally.
                        __builder4.AddMarkupContent(146, "<strong>No records to display.</strong>");
                    }));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            // Nothing else follows either branch. The component's whole output is either the stack
            // of payment cards or this single empty-state card.
            __builder.CloseComponent();
        }
    }
}
