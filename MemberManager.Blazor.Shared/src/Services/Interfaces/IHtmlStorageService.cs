namespace MemberManager.Blazor.Shared.Services.Interfaces
{
    /// <summary>
    /// Defines methods for interacting with a HTML storage provider (e.g. local storage, session storage).
    /// </summary>
    public interface IHtmlStorageService
    {
        /// <summary>
        /// Gets an item from the HTML storage container.
        /// </summary>
        /// <typeparam name="T">The type of the value to get.</typeparam>
        /// <param name="key">The item to fetch.</param>
        /// <returns>Returns an awaitable task whose value contains the object from storage,
        /// if found. If an item is not found with the specified key, a new instance of T is returned.</returns>
        Task<T> GetItem<T>(string key);

        /// <summary>
        /// Saves an item in the HTML storage container.
        /// </summary>
        /// <typeparam name="T">The type of the value to store.</typeparam>
        /// <param name="key">The storage key.</param>
        /// <param name="value">The item to store.</param>
        Task SetItem<T>(string key, T value);

        /// <summary>
        /// Removes an item from storage.
        /// </summary>
        /// <param name="key">The item key to remove.</param>
        Task RemoveItem(string key);
    }
}
