/*
 * Loads a JS module on first use and calls its showPrompt function, returning the entered text;
 * disposal releases the module only if it was ever loaded.
 */
using System;
using System.Threading.Tasks;
using Microsoft.JSInterop;

namespace MemberManager.Blazor.Shared.JsInterop;

public class ExampleJsInterop : IAsyncDisposable
{
    private readonly Lazy<Task<IJSObjectReference>> moduleTask;

    public ExampleJsInterop(IJSRuntime jsRuntime)
    {
        // Lazy defers the import until Prompt first runs.
        moduleTask = new(() => jsRuntime.InvokeAsync<IJSObjectReference>(
            "import", "./_content/MemberManager.Blazor.Shared/exampleJsInterop.js").AsTask());
    }

    public async ValueTask<string> Prompt(string message)
    {
        var module = await moduleTask.Value;
        return await module.InvokeAsync<string>("showPrompt", message);
    }

    public async ValueTask DisposeAsync()
    {
        if (moduleTask.IsValueCreated)
        {
            var module = await moduleTask.Value;
            await module.DisposeAsync();
        }
    }
}
