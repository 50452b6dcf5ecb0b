/*
 * Renders the union dues and death assessment part of a payment editor and turns the user's
 * selections into charge add, update or remove callbacks for the parent editor. OnInitializedAsync
 * loads the payment, the two charge item types, the outstanding-fee counts and the prepay option
 * lists in parallel. It then seeds the model's selections from any charges already on the payment.
 * The select change handlers compare the new value with the model and the existing charge and
 * raise the matching callback. BuildRenderTree shows a loading indicator until the initial load
 * completes, then one card per section, with death assessments only for members.
 */
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Blazor.Shared.Services;
using MemberManager.Common.Configuration;
using MemberManager.Common.Extensions;
using MemberManager.Data.DataContracts.Accounting;
using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Shared;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Payments
{
    /// <summary>
    /// Section component whose charge edits are reported through the OnCharge callbacks; the parent
    /// owns the payment's charge list, and this class also edits existing charges in place before
    /// raising OnChargeUpdated.
    /// </summary>
    public class PaymentEditorDuesPaymentSection : MemberPortalComponentBase
    {

        #region Private Members - Models/Data

        /// <summary>
        /// Holds the current selections (dues amount, death assessment count) and the purchase
        /// limits computed from the prepay lists during initialization.
        /// </summary>
        private IncomingPaymentModalDuesSectionModel model = new();

        /// <summary>
        /// Replaced from AppState before any load task runs, so the member check inside the
        /// parallel tasks sees the configured member type.
        /// </summary>
        private MemberTypeConfiguration memberTypeConfiguration = new();
        private PersonDto person = new();
        /// <summary>
        /// Both item types are looked up by the configured ids; their ChargeItemTypeId values are
        /// what identify this section's charges among Payment.Charges.
        /// </summary>
        private ChargeItemTypeDto monthlyDuesChargeItemType = new();
        private ChargeItemTypeDto deathAssessmentsChargeItemType = new();
        /// <summary>
        /// Supplies the outstanding counts shown in each card; the dues count also decides which
        /// dues options are disabled.
        /// </summary>
        private PersonDuesAndFeesOutstandingModel feesOutstandingModel = new();

        /// <summary>
        /// Filled only for members; for anyone else it stays empty, so the death assessment select
        /// would render disabled.
        /// </summary>
        private List<AvailablePrepayDeathAssessmentCalculatorItem> availableDeathAssessmentPrepayItems = [];
        private List<AvailablePrepayUnionDuesCalculatorItem> availableMonthlyDuesPrepayItems = [];

        #endregion

        private const string CalculatorIcon = "<g><rect fill=\"none\" height=\"24\" width=\"24\"/></g><g><path d=\"M19,3H5C3.9,3,3,3.9,3,5v14c0,1.1,0.9,2,2,2h14c1.1,0,2-0.9,2-2V5C21,3.9,20.1,3,19,3z M13.03,7.06L14.09,6l1.41,1.41 L16.91,6l1.06,1.06l-1.41,1.41l1.41,1.41l-1.06,1.06L15.5,9.54l-1.41,1.41l-1.06-1.06l1.41-1.41L13.03,7.06z M6.25,7.72h5v1.5h-5 V7.72z M11.5,16h-2v2H8v-2H6v-1.5h2v-2h1.5v2h2V16z M18,17.25h-5v-1.5h5V17.25z M18,14.75h-5v-1.5h5V14.75z\"/></g>";

        #region Parameters

        /// <summary>
        /// When null, no payment is fetched and Payment keeps whatever value the editor cascades.
        /// </summary>
        [Parameter] public Guid? PaymentId { get; set; } = null!;

        [Parameter] public EventCallback<ChargeDto> OnChargeAdded { get; set; }
        [Parameter] public EventCallback<ChargeDto> OnChargeUpdated { get; set; }
        [Parameter] public EventCallback<ChargeDto> OnChargeRemoved { get; set; }

        #endregion

        /// <summary>
        /// Named cascading values supplied by the enclosing payment editor; the flag disables both
        /// selects.
        /// </summary>
        [CascadingParameter(Name = "PaymentEditor-PaymentModificationDisabled")]
        private bool IsPaymentModificationDisabled { get; set; }

        /// <summary>
        /// Assigned from the fetched payment when PaymentId is set, so it replaces the cascaded
        /// value for this component.
        /// </summary>
        [CascadingParameter(Name = "PaymentEditor-IncomingPayment")]
        private IncomingPaymentDto? Payment { get; set; }

        [Inject]
        private IPaymentsClient PaymentsClient { get; set; } = null!;

        /// <summary>
        /// True only when the current person's member type id equals the configured member type id;
        /// it gates the death assessment card and the dues option rules.
        /// </summary>
        private bool IsPersonMember => person?.MemberTypeId == memberTypeConfiguration.MemberTypeId;

        /// <summary>
        /// SingleOrDefault throws if the payment holds more than one charge of the dues item type,
        /// so at most one such charge is expected per payment.
        /// </summary>
        private ChargeDto? MonthlyDuesCharge =>
            Payment?.Charges?.SingleOrDefault(c => c.ChargeItemTypeId == monthlyDuesChargeItemType?.ChargeItemTypeId);
        private bool PaymentHasMonthlyDuesCharge => MonthlyDuesCharge != null;
        /// <summary>
        /// Missing charge reads as a zero total.
        /// </summary>
        private decimal MonthlyDuesTotal => MonthlyDuesCharge?.Total ?? 0m;

        private ChargeDto? DeathAssessmentsCharge =>
            Payment?.Charges?.SingleOrDefault(c => c.ChargeItemTypeId == deathAssessmentsChargeItemType?.ChargeItemTypeId);
        private bool PaymentHasDeathAssessmentsCharge => DeathAssessmentsCharge != null;
        private decimal DeathAssessmentsTotal => DeathAssessmentsCharge?.Total ?? 0m;

        /// <summary>
        /// Runs once per component instance; the selections are seeded only after every load task
        /// finishes, because they need both the payment and the charge item types.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            SetLoadingActive();

            memberTypeConfiguration = AppState.EnvironmentConfiguration.MemberTypes;
            person = AppState.Person;

            // The four loads are independent and run concurrently; each writes a different field,
            // and the nested pair writes different model properties.
            await Task.WhenAll(
                Task.Run(async () =>
                {
                    if (PaymentId != null)
                    {
                        var paymentResponse = await PaymentsClient.GetPaymentAsync(PaymentId.Value);
                        Payment = paymentResponse;
                    }
                }),
                Task.Run(async () =>
                {
                    var chargeItemTypeConfiguration = AppState.EnvironmentConfiguration.ChargeItemTypes;
                    var chargeItemTypes = await LookupsClient.GetChargeItemTypesAsync();
                    // SingleOrDefault yields null when the configured id is absent; that case is
                    // caught after loading and sends the user back to my-payments.
                    monthlyDuesChargeItemType = chargeItemTypes.SingleOrDefault(cit => cit.ChargeItemTypeId == chargeItemTypeConfiguration.UnionDuesTypeId)!;
                    deathAssessmentsChargeItemType = chargeItemTypes.SingleOrDefault(cit => cit.ChargeItemTypeId == chargeItemTypeConfiguration.DeathAssessmentTypeId)!;
                }),
                Task.Run(async () =>
                {
                    feesOutstandingModel = await PaymentsClient.GetFeesSummaryAsync();
                }),
                Task.Run(async () =>
                {
                    // Both prepay lists are fetched together; the death assessment one only for
                    // members.
                    await Task.WhenAll(
                        Task.Run(async () =>
                        {
                            if (person?.MemberTypeId == memberTypeConfiguration.MemberTypeId)
                            {
                                availableDeathAssessmentPrepayItems = await PaymentsClient.GetAvailablePrepaidDeathAssessmentsAsync();
                                if (availableDeathAssessmentPrepayItems.Any())
                                {
                                    // Max over nullable values returns null when no option is
                                    // allowed to purchase, which the coalesce turns into 0; for
                                    // example, allowed options with counts 1, 3 and 6 give a limit
                                    // of 6.
                                    model.MaximumDeathAssessmentsCountAllowed = availableDeathAssessmentPrepayItems
                                        .Where(ada => ada.AllowedToPurchase == true)
                                        .Max(ada => ada.NumberToPurchase) ?? 0;
                                }
                                else
                                {
                                    model.MaximumDeathAssessmentsCountAllowed = 0;
                                }
                            }
                        }),
                        Task.Run(async () =>
                        {
                            availableMonthlyDuesPrepayItems = await PaymentsClient.GetAvailablePrepaidUnionDuesAsync();
                            if (availableMonthlyDuesPrepayItems.Any())
                            {
                                model.MaximumUnionDuesCountAllowed = availableMonthlyDuesPrepayItems
                                    .Where(ada => ada.AllowedToPurchase == true)
                                    .Max(ada => ada.NumberToPurchase) ?? 0;

                                // The dues select offers option totals, so the largest allowed
                                // total is the cap on a dues amount; with allowed totals 40, 80
                                // and 120 the cap is 120.
                                model.MaximumCustomUnionDuesAmountAllowed = availableMonthlyDuesPrepayItems
                                    .Where(ada => ada.AllowedToPurchase == true)
                                    .Max(ada => ada.Total) ?? 0;
                            }
                            else
                            {
                                model.MaximumUnionDuesCountAllowed = 0;
                                model.MaximumCustomUnionDuesAmountAllowed = 0m;
                            }
                        })
                    );
                })
            );

            // Set the values of the checkboxes/quantity sections per how many items currently exist
            if (PaymentHasDeathAssessmentsCharge)
            {
                // Preselects the count select with the quantity already charged on the payment.
                model.PayingForDeathAssessmentCount = DeathAssessmentsCharge?.Quantity;
            }

            if (PaymentHasMonthlyDuesCharge)
            {
                // Dues charges are built with quantity 1 and the option total as unit cost, so the
                // unit cost is the amount the select should show.
                model.UnionDuesAmount = MonthlyDuesCharge?.UnitCost;
            }

            // Loading is turned off before the item type check, so the message box appears without
            // the loading state.
            SetLoadingInactive();

            if (monthlyDuesChargeItemType is null || deathAssessmentsChargeItemType is null) //should never happen
            {
                await DialogService.ShowMessageBox("Important Information Missing", "It looks like we were unable to find the death assessments and union dues charge item data. Please contact the lodge for support.");
                Navigation.NavigateTo("my-payments");
                return;
            }

            // Reached only when both charge item types were found; until then BuildRenderTree
            // keeps showing the loading indicator.
            SetInitialLoadComplete();
        }

        /// <summary>
        /// Maps an outstanding count to a text color: -2 gives Error, 0 gives Default and 4 gives
        /// Success.
        /// </summary>
        private static Color ResolveOutstandingTextColor(int numberOutstanding)
        {
            return numberOutstanding switch
            {
                < 0 => Color.Error,
                0 => Color.Default,
                > 0 => Color.Success
            };
        }

        /// <summary>
        /// Receives an option total from the dues select and decides between removing, rejecting,
        /// updating or adding the dues charge.
        /// </summary>
        private async Task HandleUnionDuesAmountChanged(decimal? amount)
        {
            // Remove union dues charge
            if (PaymentHasMonthlyDuesCharge && model.UnionDuesAmount != 0m
                && (amount == null || amount == 0m))
            {
                bool? result = await DialogService.Confirm("Remove Union Dues Charge?", "Are you sure you want to remove the union dues charge?");

                // A cancelled or dismissed dialog leaves both the charge and the selection
                // unchanged.
                if (result != true)
                {
                    return;
                }

                await OnChargeRemoved.InvokeAsync(MonthlyDuesCharge);
                model.UnionDuesAmount = 0m;
            }
            else if (amount > model.MaximumCustomUnionDuesAmountAllowed)
            {
                await DialogService.ShowMessageBox("Invalid Custom Amount for Monthly Dues",
                    $"The amount of {amount:C} is higher than the maximum allowed amount of {model.MaximumCustomUnionDuesAmountAllowed:C}.");
            }
            else
            {
                model.UnionDuesAmount = amount;

                if (PaymentHasMonthlyDuesCharge)
                {
                    // A null amount reaches here only when the current selection was already zero;
                    // the charge's unit cost then becomes 0 and the update is still raised.
                    MonthlyDuesCharge!.UnitCost = amount.GetValueOrDefault();
                    await OnChargeUpdated.InvokeAsync(MonthlyDuesCharge);
                }
                else
                {
                    // Without an existing charge, clearing the selection records it in the model
                    // but creates no charge.
                    if (amount is null or <= 0)
                    {
                        return;
                    }

                    // Requires Payment and its PersonId to be set; the selected total becomes the
                    // unit cost of a single-quantity manual charge, e.g. 80 gives quantity 1 at
                    // 80.
                    var charge = new ChargeDto
                    {
                        PersonId = Payment!.PersonId!.Value,
                        ChargeItemTypeId = monthlyDuesChargeItemType.ChargeItemTypeId,
                        Quantity = 1,
                        IncomingPaymentId = Payment.IncomingPaymentId,
                        UnitCost = amount!.Value,
                        IsManualCharge = true
                    };
                    await OnChargeAdded.InvokeAsync(charge);
                }
            }
        }

        /// <summary>
        /// Receives a count from the death assessment select and removes, updates or adds the death
        /// assessment charge to match it.
        /// </summary>
        private async Task HandleDeathAssessmentsPurchaseCountChanged(long? numberToPurchase)
        {
            // Removal needs an existing charge, a current count other than zero and a new count
            // that is null or zero; null passes the middle test.
            if (PaymentHasDeathAssessmentsCharge is true
                && model.PayingForDeathAssessmentCount != 0
                && (numberToPurchase is null or 0))
            {
                bool? result = await DialogService.Confirm("Remove Death Assessments Charge?", "Are you sure you want to remove the death assessments charge?");

                if (result != true)
                {
                    return;
                }

                await OnChargeRemoved.InvokeAsync(DeathAssessmentsCharge);
                model.PayingForDeathAssessmentCount = 0;
            }
            else
            {
                // A null count becomes 0, and Convert.ToInt32 throws OverflowException for a long
                // outside the int range.
                model.PayingForDeathAssessmentCount = (numberToPurchase != null)
                    ? Convert.ToInt32(numberToPurchase.Value) : 0;

                // The count must match exactly one prepay option; a count of 0 or a missing option
                // shows the message below, and throws if two options share the count.
                var option = availableDeathAssessmentPrepayItems.SingleOrDefault(ada => ada.NumberToPurchase == model.PayingForDeathAssessmentCount!.Value);
                if (option is null)
                {
                    // The model already holds the rejected count when this message shows, so the
                    // select keeps displaying it.
                    await DialogService.ShowMessageBox("Invalid Number provided for Death Assessments", $"The selected value of {numberToPurchase} being paid for is not a valid selection.");
                    return;
                }

                // The option's Rate becomes the unit cost of a new charge; for an update only the
                // quantity changes and the existing unit cost is kept.
                decimal amountPaidForDeathAssessments = option.Rate!.Value;
                int numberPurchasing = Convert.ToInt32(model.PayingForDeathAssessmentCount);

                if (PaymentHasDeathAssessmentsCharge)
                {
                    // The existing charge is changed in place before the parent is told, so the
                    // subtotal reflects it on the next render.
                    DeathAssessmentsCharge!.Quantity = numberPurchasing;
                    await OnChargeUpdated.InvokeAsync(DeathAssessmentsCharge);
                }
                else
                {
                    // Quantity carries the count and UnitCost the option rate rounded by
                    // ToTwoDecimalPlaces; three assessments at a rate of 12.5 give quantity 3 at
                    // 12.50.
                    var charge = new ChargeDto
                    {
                        PersonId = Payment!.PersonId!.Value,
                        ChargeItemTypeId = deathAssessmentsChargeItemType.ChargeItemTypeId,
                        Quantity = numberPurchasing,
                        IncomingPaymentId = Payment.IncomingPaymentId,
                        UnitCost = amountPaidForDeathAssessments.ToTwoDecimalPlaces(),
                        IsManualCharge = true
                    };
                    await OnChargeAdded.InvokeAsync(charge);
                }
            }
        }

        /// <summary>
        /// Opens the prepayment calculator in union dues mode; the dialog result is not read.
        /// </summary>
        private async Task OnCalculateUnionDuesClickedAsync()
        {
            await DialogService.OpenAsync<PrepaymentCalculatorModal>(new Dictionary<string, object>
            {
                { "IsCalculatingUnionDues", true }
            }, DialogOptionsFactory.MediumCenter);
        }

        /// <summary>
        /// Same calculator, opened in death assessment mode.
        /// </summary>
        private async Task OnCalculateDeathAssessmentsClickedAsync()
        {
            await DialogService.OpenAsync<PrepaymentCalculatorModal>(new Dictionary<string, object>
            {
                { "IsCalculatingDeathAssessment", true }
            }, DialogOptionsFactory.MediumCenter);
        }

        #region Rendering

        /// <summary>
        /// Builds the layout in code rather than markup; the grid holds the dues card always and
        /// the death assessment card only for members.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Stays true until SetInitialLoadComplete runs, so a failed item type lookup leaves
            // only the indicator before the redirect.
            if (!IsInitialLoadingCompleted)
            {
                builder.OpenComponent<LoadingIndicator>(0);
                builder.AddComponentParameter(1, "IsLoading", true);
                builder.CloseComponent();
                return;
            }

            builder.OpenComponent<MudGrid>(2);
            builder.AddComponentParameter(3, "Justify", Justify.FlexStart);
            builder.AddComponentParameter(4, "Spacing", 3);
            builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(gridBuilder =>
            {
                AddSectionCard(gridBuilder, BuildUnionDuesContent);

                if (IsPersonMember)
                {
                    AddSectionCard(gridBuilder, BuildDeathAssessmentsContent);
                }
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Header, caption, outstanding count, amount select and subtotal, in that order inside the
        /// card's stack.
        /// </summary>
        private void BuildUnionDuesContent(RenderTreeBuilder builder)
        {
            AddSectionHeader(builder, "Union Dues", OnCalculateUnionDuesClickedAsync);
            AddText(builder, Typo.caption, "Select the quantity of union dues to pay. Payments will be applied to union dues starting with the oldest one outstanding (if any). Click on the icon below to get a detailed breakdown of the payments.");
            AddOutstandingDisplay(builder, feesOutstandingModel.UnionDuesFullOutstandingCount);

            builder.OpenComponent<MudSelect<decimal?>>(10);
            builder.AddComponentParameter(11, "Value", model.UnionDuesAmount);
            builder.AddComponentParameter(12, "ValueChanged", EventCallback.Factory.Create<decimal?>(this, (decimal? amount) => HandleUnionDuesAmountChanged(amount)));
            // Disabled when there are no dues prepay options at all or when the editor blocks
            // changes to the payment.
            builder.AddComponentParameter(13, "Disabled", !availableMonthlyDuesPrepayItems.Any() || IsPaymentModificationDisabled);
            builder.AddComponentParameter(14, "Label", "Amount");
            builder.AddComponentParameter(15, "ChildContent", (RenderFragment)(selectBuilder =>
            {
                // Only options allowed to purchase are listed; the rest are hidden, not disabled.
                foreach (var availableAmount in availableMonthlyDuesPrepayItems.Where(i => i.AllowedToPurchase == true))
                {
                    // Only for a non-member or a person with a member status type set, options
                    // covering more months than are fully outstanding are disabled; with 2
                    // outstanding, a 3-month option is disabled for them, while other members can
                    // pick any listed option.
                    bool isDisabled = (!IsPersonMember || person.MemberStatusTypeId.HasValue)
                        && availableAmount.NumberToPurchase > feesOutstandingModel.UnionDuesFullOutstandingCount;

                    selectBuilder.OpenComponent<MudSelectItem<decimal?>>(16);
                    // The item value is the option total, not its month count, which is why the
                    // handler treats its argument as an amount.
                    selectBuilder.AddComponentParameter(17, "Value", availableAmount.Total);
                    selectBuilder.AddComponentParameter(18, "Disabled", isDisabled);
                    selectBuilder.AddComponentParameter(19, "ChildContent", (RenderFragment)(itemBuilder =>
                        itemBuilder.AddContent(20, $"{availableAmount.NumberToPurchase} = {availableAmount.Total:C}")));
                    selectBuilder.CloseComponent();
                }
            }));
            builder.CloseComponent();

            // Shows the dues charge total, or zero currency when no dues charge exists.
            AddSubtotal(builder, MonthlyDuesCharge);
        }

        /// <summary>
        /// Same layout as the dues card, except that quality control personnel see only a
        /// not-applicable caption and no select.
        /// </summary>
        private void BuildDeathAssessmentsContent(RenderTreeBuilder builder)
        {
            AddSectionHeader(builder, "Death Assessments", OnCalculateDeathAssessmentsClickedAsync);

            if (AppState.PersonMemberInfo.IsQualityControlPersonnel)
            {
                AddText(builder, Typo.caption, "Not applicable to QCC members");
                return;
            }

            AddText(builder, Typo.caption, "Select the quantity of death assessments to pay. Payments will be applied to death assessments starting with the oldest one outstanding (if any). Click on the icon below to get a detailed breakdown of the payments.");
            AddOutstandingDisplay(builder, feesOutstandingModel.DeathAssessmentsOutstandingCount);

            builder.OpenComponent<MudSelect<long?>>(30);
            builder.AddComponentParameter(31, "Value", model.PayingForDeathAssessmentCount);
            builder.AddComponentParameter(32, "ValueChanged", EventCallback.Factory.Create<long?>(this, (long? numberToPurchase) => HandleDeathAssessmentsPurchaseCountChanged(numberToPurchase)));
            // Disabled when no death assessment options were loaded, which is always the case for
            // non-members, or when payment changes are blocked.
            builder.AddComponentParameter(33, "Disabled", !availableDeathAssessmentPrepayItems.Any() || IsPaymentModificationDisabled);
            builder.AddComponentParameter(34, "Label", "# to Purchase");
            builder.AddComponentParameter(35, "ChildContent", (RenderFragment)(selectBuilder =>
            {
                foreach (var availableAmount in availableDeathAssessmentPrepayItems.Where(i => i.AllowedToPurchase == true))
                {
                    selectBuilder.OpenComponent<MudSelectItem<long?>>(36);
                    // Here the value is the number to purchase, matching the handler's lookup by
                    // NumberToPurchase.
                    selectBuilder.AddComponentParameter(37, "Value", availableAmount.NumberToPurchase);
                    selectBuilder.AddComponentParameter(38, "ChildContent", (RenderFragment)(itemBuilder =>
                        itemBuilder.AddContent(39, $"{availableAmount.NumberToPurchase} = {availableAmount.Total:C}")));
                    selectBuilder.CloseComponent();
                }
            }));
            builder.CloseComponent();

            AddSubtotal(builder, DeathAssessmentsCharge);
        }

        /// <summary>
        /// Wraps a section in a grid item and paper card; full width at xs and sm, half width from
        /// md, so the two cards sit side by side on wider screens.
        /// </summary>
        private static void AddSectionCard(RenderTreeBuilder builder, RenderFragment content)
        {
            builder.OpenComponent<MudItem>(0);
            builder.AddComponentParameter(1, "xs", 12);
            builder.AddComponentParameter(2, "sm", 12);
            builder.AddComponentParameter(3, "md", 6);
            builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(itemBuilder =>
            {
                itemBuilder.OpenComponent<MudPaper>(5);
                itemBuilder.AddComponentParameter(6, "Elevation", 6);
                itemBuilder.AddComponentParameter(7, "Class", "pa-3 mud-height-full");
                itemBuilder.AddComponentParameter(8, "ChildContent", (RenderFragment)(paperBuilder =>
                {
                    paperBuilder.OpenComponent<MudStack>(9);
                    paperBuilder.AddComponentParameter(10, "Spacing", 1);
                    paperBuilder.AddComponentParameter(11, "ChildContent", content);
                    paperBuilder.CloseComponent();
                }));
                itemBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Title row with a small calculator button that calls the given handler.
        /// </summary>
        private void AddSectionHeader(RenderTreeBuilder builder, string title, Func<Task> onCalculateClicked)
        {
            builder.OpenComponent<MudStack>(0);
            builder.AddComponentParameter(1, "Row", true);
            builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(rowBuilder =>
            {
                AddText(rowBuilder, Typo.h5, title);

                rowBuilder.OpenComponent<MudIconButton>(3);
                rowBuilder.AddComponentParameter(4, "Color", Color.Primary);
                rowBuilder.AddComponentParameter(5, "Variant", Variant.Filled);
                rowBuilder.AddComponentParameter(6, "ButtonType", ButtonType.Button);
                // The button is disabled while the component reports it is loading.
                rowBuilder.AddComponentParameter(7, "Disabled", IsLoading);
                rowBuilder.AddComponentParameter(8, "Icon", CalculatorIcon);
                rowBuilder.AddComponentParameter(9, "Size", Size.Small);
                // Wrapping the handler through the factory with this component as receiver makes
                // the component re-render after the handler completes.
                rowBuilder.AddComponentParameter(10, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, onCalculateClicked));
                rowBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private static void AddText(RenderTreeBuilder builder, Typo typo, string text)
        {
            builder.OpenComponent<MudText>(0);
            builder.AddComponentParameter(1, "Typo", typo);
            builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(3, text)));
            builder.CloseComponent();
        }

        /// <summary>
        /// Writes the count as plain text with the color chosen by ResolveOutstandingTextColor.
        /// </summary>
        private static void AddOutstandingDisplay(RenderTreeBuilder builder, int numberOutstanding)
        {
            builder.OpenComponent<LabelWithDataDisplay>(0);
            builder.AddComponentParameter(1, "LabelText", "Outstanding");
            builder.AddComponentParameter(2, "DataText", numberOutstanding.ToString());
            builder.AddComponentParameter(3, "DataTextColor", ResolveOutstandingTextColor(numberOutstanding));
            builder.CloseComponent();
        }

        /// <summary>
        /// Right-aligned subtotal row; a null charge passes null text, so the display falls back to
        /// zero formatted as currency.
        /// </summary>
        private static void AddSubtotal(RenderTreeBuilder builder, ChargeDto? charge)
        {
            builder.OpenComponent<MudStack>(0);
            builder.AddComponentParameter(1, "Row", true);
            builder.AddComponentParameter(2, "Spacing", 5);
            builder.AddComponentParameter(3, "Justify", (Justify?)Justify.FlexEnd);
            builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(rowBuilder =>
            {
                AddText(rowBuilder, Typo.h6, "Subtotal:");

                rowBuilder.OpenComponent<NullableTextDisplay>(5);
                rowBuilder.AddComponentParameter(6, "Text", charge?.Total.ToString("C"));
                rowBuilder.AddComponentParameter(7, "NullText", 0.ToString("C"));
                rowBuilder.AddComponentParameter(8, "Typo", Typo.h6);
                rowBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        #endregion
    }
}
