/*
 * Drives the member's payment flow against the Payments route. It covers reading history,
 * outstanding charges and fee summaries, creating and updating incoming payments, charging a card
 * against a payment, transferring credits, and removing charges or whole payments. The combined
 * ApplyPaymentAsync first creates a payment from the charges of an unsaved one, then applies card
 * details to the id the server returned. Several id-based methods reject Guid.Empty before any
 * request is made.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Blazor.Shared.Services;
using MemberManager.Common.Accounting;
using MemberManager.Data.DataContracts.Accounting;
using MemberManager.MemberPortal.Client.Services.Interfaces;

namespace MemberManager.MemberPortal.Client.Services.Implementations
{
    public class PaymentsClient : ServerApiClientBase, IPaymentsClient
    {
        #region Constructor and Base Methods

        public PaymentsClient(IHttpClientFactory httpFactory)
            : base(httpFactory, "ServerApi")
        { }
        #endregion Constructor and Base Methods

        #region Code

        private const string BaseUrl = "Payments";

        public async Task<List<PersonPaymentListItem>> GetPaymentsHistoryAsync()
        {
            return await GetAsync<List<PersonPaymentListItem>>(BaseUrl);
        }

        public async Task<IncomingPaymentDto> GetPaymentAsync(Guid paymentId)
        {
            // An empty id is refused with ArgumentNullException before any request is made; the
            // same check repeats in the id-based apply and remove-charge methods.
            if (paymentId == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(paymentId));
            }

            return await GetAsync<IncomingPaymentDto>($"{BaseUrl}/{paymentId}");
        }

        public async Task<List<ChargeDto>> GetOutstandingCharges()
        {
            return await GetAsync<List<ChargeDto>>("Payments/outstanding-charges");
        }

        public async Task<IncomingPaymentDto> CreatePersonIncomingPaymentAsync(CreateMemberPortalIncomingPaymentModel model)
        {
            ArgumentNullException.ThrowIfNull(model);

            return await PostAsync<CreateMemberPortalIncomingPaymentModel, IncomingPaymentDto>(model, BaseUrl);
        }

        public async Task<IncomingPaymentDto> UpdatePersonIncomingPaymentAsync(UpdateIncomingPaymentModel model)
        {
            ArgumentNullException.ThrowIfNull(model);

            return await PutAsync<UpdateIncomingPaymentModel, IncomingPaymentDto>(model, BaseUrl);
        }

        public async Task<Tuple<IncomingPaymentDto, CreditCardPaymentResult>> ApplyPaymentAsync(IncomingPaymentDto newPayment, CreditCardDetailsModel model)
        {
            ArgumentNullException.ThrowIfNull(newPayment);
            ArgumentNullException.ThrowIfNull(model);

            // A payment that already has an id counts as saved and is refused, because this
            // overload always creates a fresh payment first.
            if (newPayment.IncomingPaymentId != Guid.Empty)
            {
                throw new ArgumentException("Only new payments can be processed through this method", nameof(newPayment));
            }

            // Create the DTO to send to the server.
            var paymentDto = new CreateMemberPortalIncomingPaymentModel
            {
                Charges = newPayment.Charges.ToList(),
                Notes = newPayment.Notes,
            };

            // Only the charges and notes go to the server, and the returned DTO carries the new
            // IncomingPaymentId. ToList throws if Charges is null.
            var createdPayment = await CreatePersonIncomingPaymentAsync(paymentDto);

            // This runs only after creation succeeds. If it throws, the payment created above is
            // not removed here and no tuple is returned.
            var result = await ApplyPaymentAsync(createdPayment.IncomingPaymentId, model);

            return Tuple.Create(createdPayment, result);
        }

        public async Task<CreditCardPaymentResult> ApplyPaymentAsync(Guid paymentId, CreditCardDetailsModel model)
        {
            if (paymentId == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(paymentId));
            }

            ArgumentNullException.ThrowIfNull(model);

            // Card details travel in the body and the payment id in the route, as in
            // Payments/{id}/apply-payment.
            return await PostAsync<CreditCardDetailsModel, CreditCardPaymentResult>(model, $"{BaseUrl}/{paymentId}/apply-payment");
        }

        public async Task<PersonDuesAndFeesOutstandingModel> GetFeesSummaryAsync()
        {
            return await GetAsync<PersonDuesAndFeesOutstandingModel>("Payments/fees-summary");
        }

        public async Task<List<AvailablePrepayDeathAssessmentCalculatorItem>> GetAvailablePrepaidDeathAssessmentsAsync()
        {
            return await GetListAsync<AvailablePrepayDeathAssessmentCalculatorItem>("Payments/available-prepaid-death-assessments");
        }

        public async Task<List<AvailablePrepayUnionDuesCalculatorItem>> GetAvailablePrepaidUnionDuesAsync()
        {
            return await GetListAsync<AvailablePrepayUnionDuesCalculatorItem>("Payments/available-prepaid-union-dues");
        }

        public async Task TransferPersonCreditsAsync(PersonCreditTransferModel model)
        {
            ArgumentNullException.ThrowIfNull(model);

            // The response body is never read; the call only awaits the success check, and the
            // using blocks dispose both the request and the response.
            using (var request = CreateEmptyRequestMessage(HttpMethod.Post, "Payments/transfer-credits"))
            {
                request.Content = CreateJsonStringContent(model);

                using (var response = await HttpClient.SendAsync(request))
                {
                    await EnsureResponseIsSuccessAsync(response);
                }
            }
        }

        public async Task RemoveChargeAsync(Guid paymentId, Guid chargeId)
        {
            if (paymentId == Guid.Empty)
            {
                throw new ArgumentNullException("paymentId");
            }

            if (chargeId == Guid.Empty)
            {
                throw new ArgumentNullException("chargeId");
            }

            // Removes one charge from a payment through Payments/{paymentId}/charges/{chargeId},
            // after both ids have been checked against Guid.Empty.
            await DeleteAsync($"{BaseUrl}/{paymentId}/charges/{chargeId}");
        }

        public async Task AbandonPaymentAsync(Guid paymentId)
        {
            await DeleteAsync($"{BaseUrl}/{paymentId}");
        }

        #endregion Helper Methods
    }
}
