/*
 * Holds one person's registration on an out-of-work list, from registration to optional expiry,
 * together with its activity history. The constructor starts Activities as an empty list.
 */
using MemberManager.Common;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Dispatch;

public class OutOfWorkRegistrationDto : AuditInformationDtoBase
{
  public OutOfWorkRegistrationDto()
  {
    Activities = new List<OutOfWorkRegistrationActivityDto>();
  }

  public Guid OutOfWorkRegistrationId { get; set; }

  [Required]
  [Display(Name = "Out of Work List")]
  public int? OutOfWorkRegistryId { get; set; }

  [Required]
  [Display(Name = "Person")]
  public Guid? PersonId { get; set; }

  public DateTimeOffset RegistrationDate { get; set; }
  public bool IsActiveRegistration { get; set; }
  public DateTimeOffset? ExpiredDate { get; set; }

  /// <summary>
  /// Position is 1-based
  /// </summary>
  public int PositionOnListWhenFirstRegistered { get; set; }

  public List<OutOfWorkRegistrationActivityDto> Activities { get; set; }

  /// <summary>
  /// Checks for null first, so a list that has been set to null reads as having no activities
  /// instead of throwing.
  /// </summary>
  public bool HasActivities => Activities != null && Activities.Any();
}
