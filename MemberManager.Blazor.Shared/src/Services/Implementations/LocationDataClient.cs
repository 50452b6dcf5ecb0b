/*
 * Calls the server's location endpoints, all relative to a configurable base path. It checks
 * whether the feature is enabled, geocodes addresses, turns geocoding results into address lists
 * and fetches map images as bytes. Each lookup has a POST form, which takes an AddressDto or a
 * MapImageRequest, and a GET form, which puts a free-text address in the query string. The HTTP
 * client and JSON helpers come from ServerApiClientBase, bound to the server API client name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using static MemberManager.Blazor.Shared.Models.MemberManagerClientConstants;
using MemberManager.Blazor.Shared.Exceptions;
using MemberManager.Blazor.Shared.Services.Interfaces;
using MemberManager.Common;
using MemberManager.Common.LocationData;
#pragma warning disable Nullability
namespace MemberManager.Blazor.Shared.Services.Implementations;

public class LocationDataClient : ServerApiClientBase, ILocationDataClient
{
    private readonly string baseUrl;

    public LocationDataClient(IHttpClientFactory httpFactory, string baseUrl = "LocationData") : base(httpFactory, HttpClientNames.ServerApi)
    {
        if (string.IsNullOrWhiteSpace(baseUrl))
            throw new ArgumentNullException(nameof(baseUrl));

        this.baseUrl = baseUrl;
    }

    /// <summary>
    /// Only the status code is used: any non-success response gives false rather than an exception,
    /// and the body is not read.
    /// </summary>
    public async Task<bool> IsLocationDataEnabledAsync()
    {
        var response = await HttpClient.GetAsync($"{this.baseUrl}/is-enabled");
        return response.IsSuccessStatusCode;
    }

    public async Task<GeocodingResponse> GetAddressLocationAsync(AddressDto address)
    {
        return await PostAsync<AddressDto, GeocodingResponse>(address, $"{this.baseUrl}/geocode-address");
    }

    public async Task<GeocodingResponse> GetAddressLocationAsync(string address)
    {
        // The address is escaped before being placed into the query string.
        return await GetAsync<GeocodingResponse>($"{this.baseUrl}/geocode-address?address={Uri.EscapeDataString(address)}");
    }

    public async Task<List<AddressDto>> QueryForAddressAsync(AddressDto address)
    {
        var addressLookupResponse = await PostAsync<AddressDto, GeocodingResponse>(address, $"{this.baseUrl}/geocode-address");

        // Empty results are checked first and give an empty list; a denied request then throws
        // ServerApiException; otherwise each result becomes one AddressDto.
        if(addressLookupResponse.IsEmptyResults)
            return new List<AddressDto>();

        if(addressLookupResponse.IsRequestDeniedResult)
            throw new ServerApiException("Address lookup service denied the request. Please contact support.");

        return addressLookupResponse.Results.Select(AddressDto.FromGeocodingResult).ToList();
    }

    public async Task<List<AddressDto>> QueryForAddressAsync(string address)
    {
        var addressLookupResponse = await GetAsync<GeocodingResponse>($"{this.baseUrl}/geocode-address?address={Uri.EscapeDataString(address)}");

        if (addressLookupResponse.IsEmptyResults)
            return new List<AddressDto>();

        // Unlike the POST overload, a denied request here throws a plain Exception.
        if (addressLookupResponse.IsRequestDeniedResult)
            throw new Exception("Address lookup service denied the request. Please contact support.");

        return addressLookupResponse.Results.Select(AddressDto.FromGeocodingResult).ToList();
    }


    public async Task<byte[]?> GetMapForAddressAsync(string address)
    {
        // GetByteArrayAsync throws HttpRequestException on a non-success status, so this method
        // either returns bytes or throws.
        byte[] imageBytes = await HttpClient.GetByteArrayAsync($"{this.baseUrl}/address-map?address={Uri.EscapeDataString(address)}");
        return imageBytes;
    }

    public async Task<byte[]?> GetMapForAddressAsync(MapImageRequest mapImageRequest)
    {
        using var response = await HttpClient.PostAsync($"{this.baseUrl}/address-map", CreateJsonStringContent(mapImageRequest));

        // The status is checked before the body is read, so an error body is not returned as image
        // bytes.
        await EnsureResponseIsSuccessAsync(response);

        await using var responseStream = await response.Content.ReadAsStreamAsync();
        await using var memoryStream = new MemoryStream();
        await responseStream.CopyToAsync(memoryStream);

        return memoryStream.ToArray();
    }

}
