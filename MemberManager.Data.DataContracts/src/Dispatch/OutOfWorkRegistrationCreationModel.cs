using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Dispatch;

/// <summary>
/// Input for signing a person onto one out-of-work list; both IDs must be chosen.
/// </summary>
public class OutOfWorkRegistrationCreationModel
{
  [Required]
  [Display(Name = "Out of Work List")]
  public int? OutOfWorkRegistryId { get; set; }

  [Required]
  [Display(Name = "Person")]
  public Guid? PersonId { get; set; }

  /// <summary>
  /// Used to preserve the original DOV from the migrated data
  /// </summary>
  public bool ShouldPreserveRegistrationDate { get; set; }
}
