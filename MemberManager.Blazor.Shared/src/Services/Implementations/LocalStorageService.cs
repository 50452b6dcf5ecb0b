/*
 * Keeps typed values in the browser's localStorage through JS interop. Each value is written as
 * JSON made with the shared custom converters and read back with the same converters, so a value
 * survives the round trip in the same shape.
 */
using MemberManager.Blazor.Shared.Services.Interfaces;
using MemberManager.Common.JsonConverters;

using Microsoft.JSInterop;

using Newtonsoft.Json;

using System;
using System.Threading.Tasks;

namespace MemberManager.Blazor.Shared.Services.Implementations
{
    public class LocalStorageService : ILocalStorageService, IHtmlStorageService
    {
        private readonly IJSRuntime jsRuntime;

        public LocalStorageService(IJSRuntime jsRuntime)
        {
            this.jsRuntime = jsRuntime ?? throw new ArgumentNullException(nameof(jsRuntime));
        }

        public async Task<T> GetItem<T>(string key)
        {
            var json = await jsRuntime.InvokeAsync<string>("localStorage.getItem", key);
            // A missing key comes back from getItem as null, and a blank string is treated the
            // same way. Both return default(T), such as null for a class or 0 for an int, instead
            // of being passed to the deserializer.
            return string.IsNullOrWhiteSpace(json) ? 
                default : 
                JsonConvert.DeserializeObject<T>(json, CustomNewtonsoftJsonConverterRegistry.AllConverters);
        }

        public async Task SetItem<T>(string key, T value)
        {
            await jsRuntime.InvokeVoidAsync("localStorage.setItem", key,
                JsonConvert.SerializeObject(value, CustomNewtonsoftJsonConverterRegistry.AllConverters));
        }

        public async Task RemoveItem(string key)
        {
            await jsRuntime.InvokeVoidAsync("localStorage.removeItem", key);
        }
    }
}
