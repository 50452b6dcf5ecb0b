namespace MemberManager.Blazor.Shared.Services.Interfaces
{
    /// <summary>
    /// Defines methods for processing and displaying unexpected webapp errors (exceptions).
    /// </summary>
    public interface IErrorHandler
    {
        /// <summary>
        /// Processes an error/exception thrown by the application.
        /// </summary>
        /// <param name="exception">The exception encountered by the application.</param>
        /// <returns>Returns an awaitable <see cref="Task" />.</returns>
        public Task ProcessErrorAsync(Exception exception);
    }
}
