using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

/// <summary>
/// A record summarizing a person membershipFileActivity and used as
/// operational contract with data-layer and web-api methods
/// </summary>
public class MembershipFileActivityDto : AuditInformationDtoBase
{
    /// <summary>
    ///  property for  MembershipFileActivityId (membershipFileActivity.membership_file_activity_id)
    /// </summary>
    public System.Guid MembershipFileActivityId { get; set; }

    /// <summary>
    ///  property for  MembershipFileId (membershipFileActivity.membership_file_id)
    /// </summary>
    [GuidRequired]
    public System.Guid MembershipFileId { get; set; }

    /// <summary>
    ///  property for  ActivityDate (membershipFileActivity.activity_date)
    /// </summary>
    [Required]
    [Display(Name = "Activity Date")]
    public DateOnly? ActivityDate { get; set; }

    /// <summary>
    ///  property for  MembershipFileActivityTypeId (membershipFileActivity.membership_file_activity_type_id)
    /// </summary>
    [Required]
    [Display(Name = "Activity Type")]
    public int? MembershipFileActivityTypeId { get; set; }

    /// <summary>
    ///  property for  Notes (membershipFileActivity.notes)
    /// </summary>
    [StringLength(1000)]
    public string Notes { get; set; }

    /// <summary>
    /// Has no validation attributes, unlike the other activity fields.
    /// </summary>
    public bool IsCompleted { get; set; }
}
