/*
 * Base for SignalR clients that wraps a supplied HubConnection with start and stop calls that
 * check the connection state first. StartAsync starts only a disconnected connection and StopAsync
 * stops only a connected one. Disposal stops through the virtual StopAsync, so subclass overrides
 * also run.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using MemberManager.Blazor.Shared.Services.Interfaces;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Http;
using Microsoft.Extensions.Logging;

namespace MemberManager.Blazor.Shared.Services.Implementations;

public abstract class SignalRClientBase : ISignalRClient
{

    protected SignalRClientBase(ILogger<SignalRClientBase> logger, HubConnection hubConnection)
    {
        HubConnection = hubConnection ?? throw new ArgumentNullException(nameof(hubConnection));
        Logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public HubConnection HubConnection { get; }
    
    /// <summary>
    /// Read from HubConnection on each access, so it follows reconnects rather than holding the
    /// first value.
    /// </summary>
    public string? ConnectionId => HubConnection.ConnectionId;

    protected ILogger<SignalRClientBase> Logger { get; }

    public virtual Task StartAsync()
    {
        switch (HubConnection.State)
        {
            // If in 1 of the connection states, we were either already connected
            // or we just connected before we could stop... so return a 
            // completed task instead of trying to start a socket that's 
            // already connected
            case HubConnectionState.Connecting:
            case HubConnectionState.Connected:
            case HubConnectionState.Reconnecting:
                return Task.CompletedTask;
        }

        return HubConnection.StartAsync();
    }

    public virtual Task StopAsync()
    {
        // Connecting and Reconnecting connections are not stopped here; they fall through to a
        // completed task.
        if (HubConnection.State == HubConnectionState.Connected)
        {
            try
            {
                return HubConnection.StopAsync();
            }
            catch (ObjectDisposedException)
            {
                return Task.CompletedTask;
            }
        }

        return Task.CompletedTask;
    }

    public virtual async ValueTask DisposeAsync()
    {
        GC.SuppressFinalize(this);
        await StopAsync();
    }
}
