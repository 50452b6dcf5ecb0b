using MemberManager.Common.Search;

namespace MemberManager.Blazor.Shared.Services.Interfaces
{
    /// <summary>
    /// Defines methods and/or properties for interacting with the member manager
    /// API server's global search functionality.
    /// </summary>
    public interface IGlobalSearchClient
    {
        /// <summary>
        /// Searches for records using the provided search model data.
        /// </summary>
        /// <param name="searchModel">Search criteria model.</param>
        /// <returns>Returns an awaitable <see cref="Task{TResult}" /> whose value is a list of <see cref="GlobalSearchResult" />
        /// objects identifying matching records that were found, including titles, etc.</returns>
        public Task<List<GlobalSearchResult>> SearchAsync(GlobalSearchModel searchModel);
    }
}
