/*
 * Declares the member payment calls. They cover history, single payments and outstanding charges,
 * creating and updating payments, applying a card, fee summaries, prepay calculators, credit
 * transfer, removing a charge and abandoning a payment.
 */
using MemberManager.Common.Accounting;
using MemberManager.Data.DataContracts.Accounting;

namespace MemberManager.MemberPortal.Client.Services.Interfaces;

public interface IPaymentsClient
{
    // ------------------------------ Gets -------------------------------
    Task<List<PersonPaymentListItem>> GetPaymentsHistoryAsync();
    
    Task<IncomingPaymentDto> GetPaymentAsync(Guid paymentId);

    Task<List<ChargeDto>> GetOutstandingCharges();

    // ------------------------------ Post -------------------------------
    Task<IncomingPaymentDto> CreatePersonIncomingPaymentAsync(CreateMemberPortalIncomingPaymentModel model);

    // ------------------------------ Puts -------------------------------
    Task<IncomingPaymentDto> UpdatePersonIncomingPaymentAsync(UpdateIncomingPaymentModel model);

    /// <summary>
    /// This overload takes a payment DTO with card details and returns both a payment DTO and the
    /// card result.
    /// </summary>
    Task<Tuple<IncomingPaymentDto, CreditCardPaymentResult>> ApplyPaymentAsync(IncomingPaymentDto newPayment, CreditCardDetailsModel model);
    
    /// <summary>
    /// This overload addresses an existing payment by Guid and returns only the card result.
    /// </summary>
    Task<CreditCardPaymentResult> ApplyPaymentAsync(Guid paymentId, CreditCardDetailsModel model);

    Task<PersonDuesAndFeesOutstandingModel> GetFeesSummaryAsync();

    Task<List<AvailablePrepayDeathAssessmentCalculatorItem>> GetAvailablePrepaidDeathAssessmentsAsync();

    Task<List<AvailablePrepayUnionDuesCalculatorItem>> GetAvailablePrepaidUnionDuesAsync();

    Task TransferPersonCreditsAsync(PersonCreditTransferModel model);

    /// <summary>
    /// Needs both the payment id and the charge id.
    /// </summary>
    Task RemoveChargeAsync(Guid paymentId, Guid chargeId);
    
    Task AbandonPaymentAsync(Guid paymentId);
}
