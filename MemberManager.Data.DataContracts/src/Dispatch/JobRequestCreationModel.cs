/*
 * Holds the input for creating a job request: start date, type, employer, ordering contact,
 * worksite, labour agreement, and an optional transfer source worksite. Each required field is
 * nullable, so leaving it unset fails validation instead of passing as a default value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Dispatch;

public class JobRequestCreationModel
{
    [Required]
    [Display(Name = "Start Date")]
    public DateTimeOffset? StartDate { get; set; }

    [Required]
    [Display(Name = "Request Type")]
    public int? JobRequestTypeId { get; set; }

    [Required]
    [Display(Name = "Employer")]
    public Guid? EmployerId { get; set; }

    [Required]
    [Display(Name = "Ordered By")]
    public Guid? OrderedByEmployerContactId { get; set; }

    [Required]
    [Display(Name = "Worksite")]
    public int? WorksiteId { get; set; }

    [Required(AllowEmptyStrings = false)]
    [Display(Name = "Labour Agreement")]
    public int? LabourAgreementId { get; set; }

    /// <summary>
    /// For a transfer request this must be set and must differ from WorksiteId, so transferring
    /// from worksite 7 to worksite 7 fails. Outside transfer requests it may stay null.
    /// </summary>
    [Display(Name = "Transfer From Worksite")]
    [NotEqual("WorksiteId", OtherPropertyDisplayName = "To Worksite")]
    [RequiredIf(nameof(IsTransferRequest), true, ErrorMessage = "This field is required for transfer requests")]
    public int? TransferFromWorksiteId { get; set; }

    public bool IsTransferRequest { get; set; }
}
