using MemberManager.Common;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using System;
using System.Threading.Tasks;

namespace MemberManager.Blazor.Shared.Components.EditorComponents
{

    public partial class PhoneNumberEditor
    {
        [Parameter]
        public EventCallback<PhoneNumberDto> PhoneNumberChanged { get; set; }

        [Parameter]
        public PhoneNumberDto PhoneNumber { get; set; } = new();

        [Parameter]
        public bool Disabled { get; set; }

        [Parameter]
        public string LabelText { get; set; } = "Phone Number";

        [Parameter]
        public bool ShowBusinessNumberTypes { get; set; }
        [Parameter]
        public bool ShowNumberTypeSelector { get; set; } = true;

        /// <summary>
        /// This string value is the type of phone number that parent component wants this to be; if ShowNumberTypeSelector is false it will use the value that is passed.
        /// </summary>
        [Parameter]
        public string IntendedPhoneNumberType { get; set; }


        /// <summary>
        /// Ten digits in North American layout, e.g. 5551234567 shows as (555) 123-4567.
        /// </summary>
        PatternMask phoneMask = new PatternMask("(000) 000-0000");

        private async Task ClearPhoneNumber()
        {
            // The DTO is mutated in place and then passed back, so the parent sees the same
            // instance.
            this.PhoneNumber.Number = null;

            // With the selector hidden, the type is kept; HandleNumberChanged clears it only when
            // a number is edited to blank.
            if (ShowNumberTypeSelector)
                this.PhoneNumber.NumberType = null;

            await this.PhoneNumberChanged.InvokeAsync(this.PhoneNumber);

        }

        private async Task HandleNumberChanged(string newValue)
        {
            this.PhoneNumber.Number = newValue;

            //Set the phone number type to the one the component should be the phone number type.

            if (!ShowNumberTypeSelector && !string.IsNullOrWhiteSpace(this.IntendedPhoneNumberType) && !string.IsNullOrWhiteSpace(this.PhoneNumber.Number) && string.IsNullOrWhiteSpace(this.PhoneNumber.NumberType))
                this.PhoneNumber.NumberType = this.IntendedPhoneNumberType;

            //Clear phone number types if number is cleared out. To ensure the components don't show any invalid validaiton errors cause of a phone number type selected but no number.
            if (!ShowNumberTypeSelector && string.IsNullOrWhiteSpace(this.PhoneNumber.Number) && !string.IsNullOrWhiteSpace(this.PhoneNumber.NumberType))
                this.PhoneNumber.NumberType = null;

            await this.PhoneNumberChanged.InvokeAsync(PhoneNumber);
        }

        private async Task HandleNumberTypeChanged(string newValue)
        {
            this.PhoneNumber.NumberType = newValue;
            await this.PhoneNumberChanged.InvokeAsync(PhoneNumber);
        }
    }
}
