using Microsoft.AspNetCore.SignalR.Client;

namespace MemberManager.Blazor.Shared.Services.Interfaces
{
    /// <summary>
    /// Defines methods and/or properties for a client that can connect to the member manager API server
    /// (or any other SignalR endpoint) over SignalR.
    /// </summary>
    /// <seealso cref="IAsyncDisposable" />
    public interface ISignalRClient : IAsyncDisposable
    {
        /// <summary>
        /// Gets the underlying <see cref="HubConnection" /> instance.
        /// </summary>
        public HubConnection HubConnection { get; }

        /// <summary>
        /// Gets the connection UUID of the underlying <see cref="HubConnection" />.
        /// </summary>
        /// <example>4bd245b4-090b-40e7-a4b2-82ae046f3d43</example>
        public string ConnectionId { get; }

        /// <summary>
        /// Starts the <see cref="HubConnection" />.
        /// </summary>
        public Task StartAsync();

        /// <summary>
        /// Closes the <see cref="HubConnection" />.
        /// </summary>
        public Task StopAsync();
    }
}
