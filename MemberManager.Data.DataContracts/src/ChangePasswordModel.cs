/*
 * Checks a password change: both fields are required and must be 8 to 128 characters, and Compare
 * rejects a ConfirmPassword that differs from NewPassword.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts;

public class ChangePasswordModel
{
    [Required, MinLength(8), MaxLength(128), Display(Name = "New Password")]
    public string? NewPassword { get; set; }

    [Required, MinLength(8), MaxLength(128), Display(Name = "Confirm Password"), Compare("NewPassword", ErrorMessage = "Password does not match.")]
    public string? ConfirmPassword { get; set; }
}
