using System;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MemberManager.Common.Accounting;

/// <summary>
/// Used as the API request model for making a credit card payment to the lodge
/// </summary>
public class CreditCardDetailsModel
    {
        /// <summary>
        /// 16-digit credit card number - no spaces or dashes
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [StringLength(16, ErrorMessage = "The card number should be 16 digits")]
        [MinLength(16, ErrorMessage = "The card number should be 16 digits")]
        [Display(Name = "Card Number")]
        public string CardNumber { get; set; }
        
        /// <summary>
        /// Name on card
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [StringLength(300)] // Because max length is 250 for first and last name each on the Global.Person object, add 50 chars in case middle names/multiple surname words/extra white space/etc
        [Display(Name = "Cardholder Name")]
        public string NameOnCard { get; set; }
        
        /// <summary>
        /// Month of expiry (2-digits)
        /// </summary>
        [Required]
        [Range(1,12)]
        [Display(Name = "Expiry Month")]
        public int? ExpiryMonth { get; set; } = DateTime.Now.Month;
        
        /// <summary>
        /// Year of expiry (4-digits)
        /// </summary>
        [Range(2021, 2099)]
        [Display(Name = "Expiry Year")]
        public int ExpiryYear { get; set; } = DateTime.Now.Year;

        /// <summary>
        /// MinLength(3) together with StringLength(3) means the CVD must be exactly 3 characters.
        /// Four-digit codes fail validation.
        /// </summary>
        [MinLength(3)]
        [Display(Name = "CVD #")]
        [StringLength(3)]
        [Required(AllowEmptyStrings = false)]
        public string CvdNumber { get; set; }

        /// <summary>
        /// Returns the card number as 12 asterisks and the final four digits from the <see cref="CardNumber"/>.
        /// </summary>
        [JsonIgnore]
        public string CardNumberMasked
        {
            get
            {
                // A blank card number yields an empty mask rather than a run of asterisks.
                if (string.IsNullOrWhiteSpace(CardNumber))
                {
                    return string.Empty;
                }

                // Keeps the last four characters and left-pads them with '*' to 16, so
                // "4111111111111111" becomes "************1111".
                return CardNumber.Substring(CardNumber.Length - 4).PadLeft(16, '*');
            }
        }

        /// <summary>
        /// Example: "01 / 30"
        /// </summary>
        [JsonIgnore]
        public string ExpiryDisplay => ExpiryMonth.ToString().PadLeft(2,'0') + " / " + ExpiryYear.ToString().Substring(2);
        
}
