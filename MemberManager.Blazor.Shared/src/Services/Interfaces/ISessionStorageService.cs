namespace MemberManager.Blazor.Shared.Services.Interfaces
{
    /// <summary>
    /// An <see cref="IHtmlStorageService"/> backed by the browser's session storage.
    /// </summary>
    public interface ISessionStorageService : IHtmlStorageService
    {
    }
}
