/*
 * Loads the prepayment items offered by a calculator dialog, fetching union dues items and death
 * assessment items at the same time through the injected payments client, each only when its
 * parameter flag is set; the loading state is switched on before the fetches and off once both
 * finish or either fails.
 */
using MemberManager.Data.DataContracts.Accounting;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Payments
{
    public partial class PrepaymentCalculatorModal
    {
        [Inject]
        private IPaymentsClient PaymentsClient { get; set; } = null!;

        [Parameter]
        public bool IsCalculatingUnionDues { get; set; }

        [Parameter]
        public bool IsCalculatingDeathAssessment { get; set; }

        /// <summary>
        /// Both lists start empty, so a list whose flag is false stays empty rather than null.
        /// </summary>
        private List<AvailablePrepayUnionDuesCalculatorItem> availableUnionDuesPrepayItems = new();
        private List<AvailablePrepayDeathAssessmentCalculatorItem> availableDeathAssessmentPrepayItems = new();

        protected override async Task OnInitializedAsync()
        {
            SetLoadingActive();

            // Both fetches start at once on the thread pool; with its flag false, a task completes
            // immediately without fetching anything.
            var tasks = new[]
            {
                Task.Run(async () =>
                {
                    if (IsCalculatingUnionDues)
                    {
                        availableUnionDuesPrepayItems = await this.PaymentsClient.GetAvailablePrepaidUnionDuesAsync();
                    }
                }),
                Task.Run(async () =>
                {
                    if (IsCalculatingDeathAssessment)
                    {
                        availableDeathAssessmentPrepayItems = await this.PaymentsClient.GetAvailablePrepaidDeathAssessmentsAsync();
                    }
                })
            };

            // If either fetch throws, the exception surfaces here after the loading state is
            // cleared.
            try
            {
                await Task.WhenAll(tasks);
            }
            finally
            {
                SetLoadingInactive();
                SetInitialLoadComplete();
            }
        }
    }
}
