/*
 * A phone number and its type, carrying validation attributes that refer to IsRequired and Number,
 * plus JSON-ignored helpers for emptiness and display formatting.
 */
using MemberManager.Common.Annotations;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Common
{
    public class PhoneNumberDto
    {
        [StringLength(26)]
        [Display(Name = "Phone #")]
        [MinimumDigitCount(MinimumDigitCount = 10, ErrorMessage = "The phone number should have 10 digits")]
        [RequiredIf("IsRequired", true)]
        public string Number { get; set; }

        [StringLength(10)]
        [Display(Name = "Phone Type")]
        [RequiredIf("IsRequired", true)]
        [RequiredIfOtherPropertyHasValue("Number", OtherPropertyDisplayName = "Phone #")]
        public string NumberType { get; set; }

        public bool IsRequired { get; set; }

        [JsonIgnore]
        public virtual bool IsEmpty => string.IsNullOrWhiteSpace(Number) && string.IsNullOrWhiteSpace(NumberType);

        [JsonIgnore]
        public virtual string FormattedNumber
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.Number))
                {
                    return null;
                }

                // PadLeft fills short input with '?' up to ten characters: "6045551234" gives
                // "(604) 555-1234", and "12345" gives "(???) ??1-2345". With eleven digits the
                // last five stay together, giving "(160) 455-51234".
                string numberString = this.Number.PadLeft(10, '?');
                return "(" + numberString.Substring(0, 3) + ") " + numberString.Substring(3, 3) + "-" +
                       numberString.Substring(6);
            }
        }
    }
}
