namespace MemberManager.Blazor.Shared.Services.Interfaces
{
    /// <summary>
    /// Defines methods for displaying toast messages to the user.
    /// </summary>
    public interface IToastService
    {
        /// <summary>
        /// Displays a success toast.
        /// </summary>
        /// <param name="message">The message to display.</param>
        void ShowSuccess(string message);

        /// <summary>
        /// Displays a warning toast.
        /// </summary>
        /// <param name="message">The message to display.</param>
        void ShowWarning(string message);

        /// <summary>
        /// Displays an informational toast.
        /// </summary>
        /// <param name="message">The message to display.</param>
        void ShowInfo(string message);

        /// <summary>
        /// Displays an error toast.
        /// </summary>
        /// <param name="message">The message to display.</param>
        void ShowError(string message);

        /// <summary>
        /// Displays a default toast.
        /// </summary>
        /// <param name="message">The message to display.</param>
        void ShowNormal(string message);
    }
}
