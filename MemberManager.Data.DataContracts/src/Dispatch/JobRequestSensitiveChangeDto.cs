using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Dispatch
{
    /// <summary>
    /// RequestDate is non-nullable, so an omitted value binds as the default DateTimeOffset rather
    /// than failing validation. The justification must be non-blank and at most 400 characters.
    /// </summary>
    public class JobRequestSensitiveChangeDto
    {
        /// <summary>
        /// The date of the request, since the request date might differ from the user local machine time, we
        /// let the user control the windows and pass the timezone
        /// </summary>
        [Display(Name = "Request Date")]
        public DateTimeOffset RequestDate { get; set; }

        /// <summary>
        /// We need to capture why the change was done since changing the request date may have an impact on the history
        /// of the request
        /// </summary>
        [StringLength(400), Display(Name = "Change Justification"), Required(AllowEmptyStrings = false)]
        public string ChangeJustification { get; set; }
    }
}
