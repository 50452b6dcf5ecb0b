// Stand-in for the member portal's server: the member's payments, charges, fees and credits
// (PaymentsClient). It keeps each payment and charge and works out the amounts owing, the credits
// (which person/union-fees-info also answers) and each payment's totals from them.

using MemberManager.Common.Accounting;
using MemberManager.Common.Configuration;
using MemberManager.Data.DataContracts.Accounting;

namespace MemberManager.Stubs.ServerApi.Routes;

/// <summary>
/// <c>Payments…</c>. A charge is unpaid while it is owing
/// (Account.OutstandingCharges) or held by an open payment; a card payment goes to the billing
/// stand-in, and once approved the payment is paid with its charges.
/// </summary>
public static class PaymentRoutes
{
    public static void MapPaymentRoutes(this IEndpointRouteBuilder app)
    {
        app.MapGet("Payments", (Account account, ServerState state) =>
            NewtonsoftJson.Ok(account.Payments.Select(payment => ListItem(account, payment, Types(state)))));
        app.MapGet("Payments/fees-summary", (Account account, ServerState state) => NewtonsoftJson.Ok(UpdateFees(account, Types(state))));

        // Union dues and death assessments are paid through the editor's dues section, which holds
        // at most one charge of each on a payment, so only the other charges owing are listed.
        app.MapGet("Payments/outstanding-charges", (Account account, ServerState state) => NewtonsoftJson.Ok(UnpaidCharges(account)
            .Where(charge => charge.ChargeItemTypeId != Types(state).UnionDuesTypeId && charge.ChargeItemTypeId != Types(state).DeathAssessmentTypeId)));
        app.MapGet("Payments/available-prepaid-union-dues", (Account account) => NewtonsoftJson.Ok(account.AvailablePrepaidUnionDues));
        app.MapGet("Payments/available-prepaid-death-assessments", (Account account) => NewtonsoftJson.Ok(account.AvailablePrepaidDeathAssessments));
        app.MapGet("Payments/{id:guid}", (Guid id, Account account) =>
            NewtonsoftJson.Ok(account.Payments.SingleOrDefault(payment => payment.IncomingPaymentId == id)
                ?? throw new ApiException(StatusCodes.Status404NotFound, "There is no such payment.")));

        app.MapPost("Payments", async (Account account, ServerState state, HttpRequest request) =>
        {
            var model = await NewtonsoftJson.ReadAsync<CreateMemberPortalIncomingPaymentModel>(request);
            var payment = new IncomingPaymentDto
            {
                IncomingPaymentId = Guid.NewGuid(),
                PaymentNumber = (account.Payments.Max(existing => existing.PaymentNumber) ?? 1000) + 1,
                PersonId = account.Person?.PersonId,
                Notes = model.Notes,
                CreatedBy = account.Email,
            };
            account.Payments.Add(payment);
            SetCharges(account, payment, model.Charges, Types(state));
            return NewtonsoftJson.Ok(payment);
        });
        app.MapPut("Payments", async (Account account, ServerState state, HttpRequest request) =>
        {
            var model = await NewtonsoftJson.ReadAsync<UpdateIncomingPaymentModel>(request);
            var payment = OpenPayment(account, model.IncomingPaymentId);
            payment.Notes = model.Notes;
            SetCharges(account, payment, model.Charges, Types(state));
            return NewtonsoftJson.Ok(payment);
        });
        app.MapDelete("Payments/{id:guid}/charges/{chargeId:guid}", (Guid id, Guid chargeId, Account account, ServerState state) =>
        {
            var payment = OpenPayment(account, id);
            SetCharges(account, payment, payment.Charges.Where(charge => charge.ChargeId != chargeId).ToList(), Types(state));
            return Results.NoContent();
        });
        app.MapDelete("Payments/{id:guid}", (Guid id, Account account, ServerState state) =>
        {
            var payment = OpenPayment(account, id);
            SetCharges(account, payment, [], Types(state));
            account.Payments.Remove(payment);
            return Results.NoContent();
        });

        app.MapPost("Payments/{id:guid}/apply-payment", async (Guid id, Account account, ServerState state, HttpRequest request) =>
        {
            var card = await NewtonsoftJson.ReadAsync<CreditCardDetailsModel>(request);
            var payment = OpenPayment(account, id);
            var result = state.Billing.Charge(card, payment.TotalOwing);
            if (result.IsSuccess)
            {
                payment.PaymentMethods.Add(new IncomingPaymentMethodDto
                {
                    IncomingPaymentMethodId = Guid.NewGuid(),
                    IncomingPaymentId = id,
                    PaymentMethodTypeId = new PaymentMethodTypeConfiguration().CreditCardTypeId,
                    ReferenceNumber = result.ReceiptNumber,
                    Amount = result.PaymentAmount,
                    CreatedOn = DateTimeOffset.Now,
                    CreatedBy = account.Email,
                });
                payment.PaymentStatus = AccountingConstants.PaymentStatus.Paid;
                UpdateFees(account, Types(state));
            }
            return NewtonsoftJson.Ok(result);
        });

        app.MapPost("Payments/transfer-credits", async (Account account, ServerState state, HttpRequest request) =>
        {
            var model = await NewtonsoftJson.ReadAsync<PersonCreditTransferModel>(request);
            var fees = account.UnionFees ??= new();
            var available = Credits(fees, model.Source);
            if (available is null || Credits(fees, model.Target) is null || model.Source == model.Target)
            {
                throw new ApiException(StatusCodes.Status400BadRequest, "Credits move only between the Dues and Death Assessments credit buckets.");
            }
            if (model.Amount is not > 0 || model.Amount > available)
            {
                throw new ApiException(StatusCodes.Status400BadRequest, "There are not enough credits in the selected credit bucket to allow for this amount.");
            }
            if (model.Source == AccountingConstants.CreditBucketNames.Dues)
            {
                fees.DuesCreditWithdrawals = fees.DuesCreditWithdrawals.GetValueOrDefault() + model.Amount;
                fees.DeathAssessmentCreditDeposits = fees.DeathAssessmentCreditDeposits.GetValueOrDefault() + model.Amount;
            }
            else
            {
                fees.DeathAssessmentCreditWithdrawals = fees.DeathAssessmentCreditWithdrawals.GetValueOrDefault() + model.Amount;
                fees.DuesCreditDeposits = fees.DuesCreditDeposits.GetValueOrDefault() + model.Amount;
            }
            UpdateFees(account, Types(state));
            return Results.NoContent();
        });
    }

    private static ChargeItemTypeConfiguration Types(ServerState state) => state.Configuration.MemberPortalEnvironmentConfiguration.ChargeItemTypes;

    private static IncomingPaymentDto OpenPayment(Account account, Guid id) =>
        account.Payments.SingleOrDefault(payment => payment.IncomingPaymentId == id && payment.IsOpen)
            ?? throw new ApiException(StatusCodes.Status404NotFound, "There is no such open payment.");

    /// <summary>
    /// The charges owing and those the open payments hold, apart from the member's own dues and
    /// death assessment purchases (manual charges), which are not owing until bought.
    /// </summary>
    private static List<ChargeDto> UnpaidCharges(Account account) =>
        [.. account.OutstandingCharges, .. account.Payments.Where(payment => payment.IsOpen).SelectMany(payment => payment.Charges).Where(charge => !charge.IsManualCharge)];

    /// <summary>
    /// Gives the open payment these charges: a charge owing that it takes leaves the outstanding
    /// charges, one it lets go of returns there (a manual charge is dropped), a new one gets its id.
    /// </summary>
    private static void SetCharges(Account account, IncomingPaymentDto payment, List<ChargeDto> charges, ChargeItemTypeConfiguration types)
    {
        foreach (var released in payment.Charges.Where(charge => !charge.IsManualCharge && charges.All(kept => kept.ChargeId != charge.ChargeId)))
        {
            released.IncomingPaymentId = null;
            account.OutstandingCharges.Add(released);
        }
        foreach (var charge in charges)
        {
            account.OutstandingCharges.RemoveAll(owing => owing.ChargeId == charge.ChargeId);
            charge.ChargeId = charge.ChargeId == Guid.Empty ? Guid.NewGuid() : charge.ChargeId;
            charge.IncomingPaymentId = payment.IncomingPaymentId;
        }
        payment.Charges = charges;
        payment.UpdatedOn = DateTimeOffset.Now;
        UpdateFees(account, types);
    }

    /// <summary>
    /// The credit available in a bucket that credits move between, or null for any other name.
    /// </summary>
    private static decimal? Credits(PersonDuesAndFeesOutstandingModel fees, string bucket) => bucket switch
    {
        AccountingConstants.CreditBucketNames.Dues => fees.DuesCreditDeposits.GetValueOrDefault() - fees.DuesCreditWithdrawals.GetValueOrDefault(),
        AccountingConstants.CreditBucketNames.DeathAssessments => fees.DeathAssessmentCreditDeposits.GetValueOrDefault() - fees.DeathAssessmentCreditWithdrawals.GetValueOrDefault(),
        _ => null,
    };

    /// <summary>
    /// Works the member's dues and fees out again after a change: counts and amounts owing from the
    /// unpaid charges, credits from their deposits and withdrawals.
    /// </summary>
    private static PersonDuesAndFeesOutstandingModel UpdateFees(Account account, ChargeItemTypeConfiguration types)
    {
        var fees = account.UnionFees ??= new();
        var unpaid = UnpaidCharges(account);
        List<ChargeDto> OfType(int typeId) => unpaid.Where(charge => charge.ChargeItemTypeId == typeId).ToList();

        var dues = OfType(types.UnionDuesTypeId);
        var shortfalls = OfType(types.UnionDuesShortfallTypeId);
        var deathAssessments = OfType(types.DeathAssessmentTypeId);
        fees.UnionDuesFullOutstandingCount = dues.Sum(charge => charge.Quantity);
        fees.UnionDuesFullOwing = dues.Sum(charge => charge.Total);
        fees.OldestUnionDuesFullOutstanding = dues.Min(charge => charge.PayPeriod);
        fees.UnionDuesShortfallOutstandingCount = shortfalls.Sum(charge => charge.Quantity);
        fees.UnionDuesShortfallOwing = shortfalls.Sum(charge => charge.Total);
        fees.OldestUnionDuesShortfallOutstanding = shortfalls.Min(charge => charge.PayPeriod);
        fees.TotalUnionDuesOutstanding = fees.UnionDuesFullOutstandingCount + fees.UnionDuesShortfallOutstandingCount;
        fees.OverallOldestUnionDuesOutstanding = dues.Concat(shortfalls).Min(charge => charge.PayPeriod);
        fees.DeathAssessmentsOutstandingCount = deathAssessments.Sum(charge => charge.Quantity);
        fees.DeathAssessmentsOwing = deathAssessments.Sum(charge => charge.Total);
        fees.InitiationFees = OfType(types.InitiationFeeTypeId).Sum(charge => charge.Total);
        fees.ReinstatementFees = OfType(types.ReinstatementFeeTypeId).Sum(charge => charge.Total);
        fees.OtherChargesOwing = unpaid.Sum(charge => charge.Total) - fees.UnionDuesFullOwing - fees.UnionDuesShortfallOwing
            - fees.DeathAssessmentsOwing - fees.InitiationFees - fees.ReinstatementFees;
        fees.DuesCreditsAvailable = Credits(fees, AccountingConstants.CreditBucketNames.Dues);
        fees.DeathAssessmentCreditsAvailable = Credits(fees, AccountingConstants.CreditBucketNames.DeathAssessments);
        return fees;
    }

    /// <summary>
    /// A payment as the payments list shows it, its amounts summed from its charges by kind.
    /// </summary>
    private static PersonPaymentListItem ListItem(Account account, IncomingPaymentDto payment, ChargeItemTypeConfiguration types)
    {
        decimal Sum(params int[] typeIds) => payment.Charges.Where(charge => typeIds.Contains(charge.ChargeItemTypeId ?? 0)).Sum(charge => charge.Total);

        var unionDues = Sum(types.UnionDuesTypeId, types.UnionDuesShortfallTypeId);
        var deathAssessments = Sum(types.DeathAssessmentTypeId);
        var workingDues = Sum(types.FieldDuesTypeId, types.ShopDuesTypeId);
        var initiationFees = Sum(types.InitiationFeeTypeId, types.ReinstatementFeeTypeId);
        return new PersonPaymentListItem
        {
            IncomingPaymentId = payment.IncomingPaymentId,
            PersonId = payment.PersonId ?? Guid.Empty,
            RemittanceId = payment.RemittanceId,
            FirstName = account.Person?.FirstName,
            LastName = account.Person?.LastName,
            CreatedOn = payment.CreatedOn,
            CreatedBy = payment.CreatedBy,
            UpdatedOn = payment.UpdatedOn,
            UpdatedBy = payment.UpdatedBy,
            PaymentStatus = payment.PaymentStatus,
            PaymentNumber = payment.PaymentNumber ?? 0,
            PayPeriod = payment.Charges.Min(charge => charge.PayPeriod),
            Payer = account.Name,
            UnionDues = unionDues,
            DeathAssessments = deathAssessments,
            WorkingDues = workingDues,
            InitiationFees = initiationFees,
            OtherFees = payment.TotalCharged - unionDues - deathAssessments - workingDues - initiationFees,
            Total = payment.TotalCharged,
            ChargeCount = payment.Charges.Count,
        };
    }
}
