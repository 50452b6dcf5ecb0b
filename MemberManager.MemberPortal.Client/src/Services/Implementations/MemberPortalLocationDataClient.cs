/*
 * Implements ILocationDataClient for the member portal with location features turned off: the
 * enabled check always reports false, and every geocoding, address query and map method throws
 * NotSupportedException.
 */
using MemberManager.Blazor.Shared.Services.Interfaces;
using MemberManager.Common;
using MemberManager.Common.LocationData;


namespace MemberManager.MemberPortal.Client.Services.Implementations;

public class MemberPortalLocationDataClient : ILocationDataClient
{
    /// <summary>
    /// Callers can check this first and skip the other methods.
    /// </summary>
    public Task<bool> IsLocationDataEnabledAsync()
    {
        return Task.FromResult(false);
    }

    /// <summary>
    /// These methods are not async, so the exception is thrown at the call itself rather than
    /// through a faulted task.
    /// </summary>
    public Task<GeocodingResponse> GetAddressLocationAsync(AddressDto address)
    {
        throw new NotSupportedException();
    }

    public Task<GeocodingResponse> GetAddressLocationAsync(string address)
    {
        throw new NotSupportedException();
    }

    public Task<List<AddressDto>> QueryForAddressAsync(AddressDto address)
    {
        throw new NotSupportedException();
    }

    public Task<List<AddressDto>> QueryForAddressAsync(string address)
    {
        throw new NotSupportedException();
    }

    public Task<byte[]> GetMapForAddressAsync(MapImageRequest mapImageRequest)
    {
        throw new NotSupportedException();
    }

    public Task<byte[]> GetMapForAddressAsync(string address)
    {
        throw new NotSupportedException();
    }
}
