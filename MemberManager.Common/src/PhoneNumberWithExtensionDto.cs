/*
 * Adds an extension of up to five characters to a phone number and takes it into account for
 * emptiness and formatting.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Common
{
    public class PhoneNumberWithExtensionDto : PhoneNumberDto
    {
        [StringLength(5)]
        public string Extension { get; set; }

        [JsonIgnore]
        public override bool IsEmpty => string.IsNullOrWhiteSpace(Number) && string.IsNullOrWhiteSpace(Extension);

        public override string FormattedNumber
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.Number))
                {
                    return null;
                }

                string numberString = this.Number.PadLeft(10, '?');
                string firstPortion = "(" + numberString.Substring(0, 3) + ") " + numberString.Substring(3, 3) + "-" +
                                      numberString.Substring(6);
                // Gives "(604) 555-1234 ext 22" when an extension is present. An extension without
                // a number still yields null, because the number check comes first.
                if (!string.IsNullOrWhiteSpace(this.Extension))
                {
                    return $"{firstPortion} ext {this.Extension}";
                }

                return firstPortion;
            }
        }
    }
}
