namespace MemberManager.Blazor.Shared.Services.Interfaces
{
    /// <summary>
    /// An <see cref="IHtmlStorageService"/> backed by the browser's local storage.
    /// </summary>
    public interface ILocalStorageService : IHtmlStorageService
    {
    }
}
