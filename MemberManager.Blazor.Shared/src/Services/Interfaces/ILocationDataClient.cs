using MemberManager.Common;
using MemberManager.Common.LocationData;

namespace MemberManager.Blazor.Shared.Services.Interfaces
{
    /// <summary>
    /// Defines methods and/or properties for interacting with the
    /// server-side location data APIs.
    /// </summary>
    public interface ILocationDataClient
    {
        /// <summary>
        /// Determines whether location-based functionality is enabled. Location-based
        /// functionality requires MapBox API token.
        /// </summary>
        /// <returns>Returns an awaitable <see cref="Task{T}"/> whose value
        /// is <c>true</c> if location-based functionality is enabled; <c>false</c> otherwise.</returns>
        public Task<bool> IsLocationDataEnabledAsync();

        /// <summary>
        /// Gets data about the approximate location of the specified address.
        /// </summary>
        /// <param name="address">The address whose location data should be returned.</param>
        /// <returns>Returns an awaitable <see cref="Task{T}"/> whose value
        /// is geocoding response data for the address that was specified or
        /// <c>null</c>, if data could not be fetched</returns>
        public Task<GeocodingResponse> GetAddressLocationAsync(AddressDto address);

        /// <summary>
        /// Gets data about the approximate location of the specified address.
        /// </summary>
        /// <param name="address">The address whose location data should be returned.</param>
        /// <returns>Returns an awaitable <see cref="Task{T}"/> whose value
        /// is geocoding response data for the address that was specified or
        /// <c>null</c>, if data could not be fetched.</returns>
        public Task<GeocodingResponse> GetAddressLocationAsync(string address);

        /// <summary>
        /// Queries for addresses that match the specified value.
        /// </summary>
        /// <param name="address">The value to search for.</param>
        /// <returns>Returns an awaitable <see cref="Task{T}"/> whose value
        /// is a list of addresses matching the specified value.</returns>
        public Task<List<AddressDto>> QueryForAddressAsync(AddressDto address);

        /// <summary>
        /// Queries for addresses that match the specified value.
        /// </summary>
        /// <param name="address">The value to search for.</param>
        /// <returns>Returns an awaitable <see cref="Task{T}"/> whose value
        /// is a list of addresses matching the specified value.</returns>
        public Task<List<AddressDto>> QueryForAddressAsync(string address);

        /// <summary>
        /// Gets a static map service image for the specified address.
        /// </summary>
        /// <param name="mapImageRequest">The map request that includes the address for which
        /// to query a map.</param>
        /// <returns>Returns an awaitable <see cref="Task{T}" /> whose value is
        /// a byte array of an image.</returns>
        public Task<byte[]> GetMapForAddressAsync(MapImageRequest mapImageRequest);

        /// <summary>
        /// Gets a static map service image for the specified address.
        /// </summary>
        /// <param name="address">The address for which to query a map.</param>
        /// <returns>Returns an awaitable <see cref="Task{T}" /> whose value is
        /// a byte array of an image.</returns>
        public Task<byte[]> GetMapForAddressAsync(string address);
    }
}
