using MudBlazor;

namespace MemberManager.Blazor.Shared.Services.Interfaces
{
    /// <summary>
    /// Defines a container for application state, including state not specific to any component/shared object.
    /// </summary>
    public interface IApplicationStateContainer
    {
        /// <summary>
        /// Occurs when a change is made to the application state.
        /// </summary>
        public event Action<string> OnChange;

        /// <summary>
        /// Occurs when an exception is thrown.
        /// </summary>
        public event Action<Exception> OnExceptionThrown;

        /// <summary>
        /// Gets or sets the current application breadcrumbs.
        /// </summary>
        public List<BreadcrumbItem> Breadcrumbs { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether or not this client application is out of date.
        /// </summary>
        public bool IsClientVersionOutOfDate { get; set; }

        /// <summary>
        /// Notifies subscribers about an exception that was thrown by the application.
        /// </summary>
        /// <param name="exception">The exception that was thrown.</param>
        void NotifyExceptionThrown(Exception exception);
    }
}
