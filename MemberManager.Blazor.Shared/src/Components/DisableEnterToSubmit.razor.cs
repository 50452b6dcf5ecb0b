/*
 * Wraps its child content in a div whose keydown handler stops an Enter key event from bubbling
 * past the div and cancels its default action, so pressing Enter inside the wrapped inputs does
 * not reach an enclosing form.
 */
using MudBlazor;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components.Rendering;

namespace MemberManager.Blazor.Shared.Components
{
    public class DisableEnterToSubmit : Microsoft.AspNetCore.Components.ComponentBase
    {
        private Dictionary<string, Object> preventSubmitOnEnterAttributes = new Dictionary<string, Object>
        {
            { "onkeydown", "var event = (arguments[0] || window.event); if(event.key === 'Enter') { event.stopPropagation(); return false; }" }
        };

        [Microsoft.AspNetCore.Components.Parameter]
        public Microsoft.AspNetCore.Components.RenderFragment? ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // The inline handler reads the event from its first argument and falls back to
            // window.event; returning false from an inline handler cancels the default action.
            builder.AddMultipleAttributes(1, preventSubmitOnEnterAttributes);
            builder.AddContent(2, ChildContent);
            builder.CloseElement();
        }
    }
}
