using MemberManager.Common;

namespace MemberManager.Blazor.Shared.Services.Interfaces
{
    /// <summary>
    /// Defines methods and/or properties used to interact with the member manager
    /// API server's report functionality.
    /// </summary>
    public interface IReportsClient
    {
        /// <summary>
        /// Downloads a report from the member manager API.
        /// </summary>
        /// <param name="reportRequest">Reporting parameters.</param>
        /// <returns>Returns an awaitable <see cref="Task{TResult}" /> whose
        /// value is a <see cref="MemoryStream" /> that can be saved to a file.</returns>
        public Task<MemoryStream> DownloadReportAsync(ReportRequestDto reportRequest);
    }
}
