/*
 * Carries an edit to an existing registration's date and active flag. Every edit must include a
 * non-empty comment of at most 400 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Dispatch;

public class OutOfWorkRegistrationEditModel
{
  [Required]
  [Display(Name = "Registration Record ID")]
  public Guid? OutOfWorkRegistrationId { get; set; }

  [Required]
  [Display(Name = "Registration Date")]
  public DateTimeOffset? RegistrationDate { get; set; }

  public bool IsActiveRegistration { get; set; }

  [Required(AllowEmptyStrings = false)]
  [StringLength(400)]
  [Display(Name = "Comment")]
  public string? UserComment { get; set; }
}
