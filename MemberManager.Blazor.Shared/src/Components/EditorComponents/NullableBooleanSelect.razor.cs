/*
 * Edits a nullable bool as one of three choices, each with its own configurable display text.
 * internalValue is reset to Value on every parameter set. A user choice updates internalValue and
 * is then reported through ValueChanged.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;
using System.Threading.Tasks;

namespace MemberManager.Blazor.Shared.Components.EditorComponents
{
    public partial class NullableBooleanSelect
    {
        [Parameter]
        public bool? Value { get; set; }

        [Parameter,EditorRequired]
        public string Label { get; set; }

        [Parameter]
        public bool Disabled { get; set; }

        [Parameter]
        public EventCallback<bool?> ValueChanged { get; set; }

        [Parameter]
        public string NullDisplayValue { get; set; } = "Please select";

        [Parameter]
        public string TrueDisplayValue { get; set; } = "Yes";

        [Parameter]
        public string FalseDisplayValue { get; set; } = "No";


        private bool? internalValue { get; set; }

        protected override void OnParametersSet()
        {
            base.OnParametersSet();

            this.internalValue = Value;
        }

        private async Task HandleValueChanged(bool? newValue)
        {
            // Set before the callback so internalValue holds the new choice even if the parent
            // never passes it back. The next OnParametersSet overwrites it with Value.
            this.internalValue = newValue;
            await ValueChanged.InvokeAsync(this.internalValue);
        }


    }
}
