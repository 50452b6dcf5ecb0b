/*
 * Stores typed values in the browser's sessionStorage as JSON through JS interop. Writing and
 * reading use the same registry of custom Newtonsoft converters, so values round-trip.
 */
using System;
using System.Threading.Tasks;
using MemberManager.Blazor.Shared.Services.Interfaces;
using MemberManager.Common.JsonConverters;
using Microsoft.JSInterop;
using Newtonsoft.Json;

namespace MemberManager.Blazor.Shared.Services.Implementations;

public class SessionStorageService : ISessionStorageService
{
    private readonly IJSRuntime jsRuntime;

    public SessionStorageService(IJSRuntime jsRuntime)
    {
        this.jsRuntime = jsRuntime ?? throw new ArgumentNullException(nameof(jsRuntime));
    }

    public async Task<T> GetItem<T>(string key)
    {
        var json = await jsRuntime.InvokeAsync<string>("sessionStorage.getItem", key);

        // getItem returns null for a missing key, so a null or whitespace value yields default(T),
        // for example null for a class or 0 for an int.
        return string.IsNullOrWhiteSpace(json)
            ? default
            : JsonConvert.DeserializeObject<T>(json, CustomNewtonsoftJsonConverterRegistry.AllConverters);
    }

    public async Task SetItem<T>(string key, T value)
    {

        await jsRuntime.InvokeVoidAsync("sessionStorage.setItem", key,
            JsonConvert.SerializeObject(value, CustomNewtonsoftJsonConverterRegistry.AllConverters));
    }

    public async Task RemoveItem(string key)
    {
        await jsRuntime.InvokeVoidAsync("sessionStorage.removeItem", key);
    }

}
