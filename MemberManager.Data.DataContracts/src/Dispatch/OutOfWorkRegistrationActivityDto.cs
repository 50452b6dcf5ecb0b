/*
 * Records one action taken on an out-of-work registration, with optional details, a user comment
 * and a linked dispatch.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Dispatch;

public class OutOfWorkRegistrationActivityDto : AuditInformationDtoBase
{
  public Guid OutOfWorkRegistrationActivityId { get; set; }

  /// <summary>
  /// Nullable so that an unset registration ID fails Required instead of passing as an empty Guid.
  /// </summary>
  [Required]
  [Display(Name = "Out of work registration record ID")]
  public Guid? OutOfWorkRegistrationId { get; set; }

  [StringLength(100)]
  public string? RegistrationAction { get; set; }

  [StringLength(100)]
  public string? RegistrationActionDetails { get; set; }

  [StringLength(400)]
  public string? UserComment { get; set; }

  [Display(Name = "Job Request Dispatch ID")]
  public Guid? JobRequestDispatchId { get; set; }
}
