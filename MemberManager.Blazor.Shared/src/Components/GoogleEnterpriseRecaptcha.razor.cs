/*
 * Hosts a Google Enterprise reCAPTCHA widget in a uniquely identified div and relays its events
 * back into Blazor. On initialization it imports a JavaScript module and asks it to render the
 * widget with the configured site key, the required Action and a .NET object reference. JavaScript
 * then calls ProcessToken or ProcessReset, which forward to the TokenAcquired and RecaptchaReset
 * callbacks. ResetAsync asks the same module to reset the widget, and DisposeAsync releases the
 * module reference.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components
{
    public class GoogleEnterpriseRecaptcha : ComponentBase, IAsyncDisposable
    {
        [Inject]
        public ILogger<GoogleEnterpriseRecaptcha> Logger { get; set; } = null!;
        [Inject]
        public IConfiguration Configuration { get; set; } = null!;
        [Inject]
        public IJSRuntime JsRuntime { get; set; } = null!;

        [Parameter]
        [EditorRequired]
        public string Action { get; set; } = null!;

        [Parameter]
        public EventCallback<string> TokenAcquired { get; set; }

        [Parameter]
        public EventCallback RecaptchaReset { get; set; }

        /// <summary>
        /// A fresh GUID per instance gives each widget its own container id, so several instances
        /// on one page render into separate divs.
        /// </summary>
        private string containerId = Guid.NewGuid().ToString();
        private IJSObjectReference? scriptReference;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudGrid>(0);
            builder.AddComponentParameter(1, "Class", "flex-column align-content-center");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(gridBuilder =>
            {
                gridBuilder.OpenComponent<MudItem>(3);
                gridBuilder.AddAttribute(4, "ChildContent", (RenderFragment)(itemBuilder =>
                {
                    itemBuilder.OpenElement(5, "div");
                    itemBuilder.AddAttribute(6, "id", containerId);
                    itemBuilder.AddAttribute(7, "data-size", "compact");
                    itemBuilder.CloseElement();
                }));
                gridBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        protected override async Task OnInitializedAsync()
        {
            // Fails before any script is loaded when no Action is given.
            if (string.IsNullOrWhiteSpace(Action))
            {
                throw new InvalidOperationException("The Action property must not be null or whitespace.");
            }
            string siteKey = Configuration.GetValue<string>("GoogleSiteKey");

            // The module import is outside the try block, so a failed import throws out of
            // initialization, while a failed render is only logged.
            scriptReference = await JsRuntime.InvokeAsync<IJSObjectReference>(
                "import", "./_content/MemberManager.Blazor.Shared/GoogleRecaptchaUtils.js");

            try
            {
                // The DotNetObjectReference lets the script call the JSInvokable methods below on
                // this instance.
                await scriptReference.InvokeVoidAsync("render", containerId, siteKey, Action, DotNetObjectReference.Create(this));
            }
            catch (Exception exc)
            {
                Logger.LogCritical(exc, "Failure rendering the Google Enterprise reCAPTCHA");
            }
        }

        /// <summary>
        /// The name "ProcessToken" is the identifier JavaScript uses; renaming the C# method leaves
        /// it unchanged.
        /// </summary>
        [JSInvokable("ProcessToken")]
        public async Task ProcessTokenAsync(string recaptchaToken)
        {
            await TokenAcquired.InvokeAsync(recaptchaToken);
        }

        [JSInvokable("ProcessReset")]
        public async Task ProcessResetAsync()
        {
            await RecaptchaReset.InvokeAsync();
        }

        /// <summary>
        /// Uses the module reference set in OnInitializedAsync, so it is meant to be called after
        /// initialization has finished; script errors are logged rather than thrown.
        /// </summary>
        public async Task ResetAsync()
        {
            try
            {
                await scriptReference.InvokeVoidAsync("reset", DotNetObjectReference.Create(this));
            }
            catch (Exception exc)
            {
                Logger.LogCritical(exc, "Failure resetting the Google Enterprise reCAPTCHA");
            }
        }

        public ValueTask DisposeAsync()
        {
            // When the module was never imported, there is nothing to release and a completed task
            // is returned.
            return scriptReference?.DisposeAsync() ?? ValueTask.CompletedTask;
        }
    }
}
