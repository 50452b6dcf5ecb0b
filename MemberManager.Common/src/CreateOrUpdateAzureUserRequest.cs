/*
 * Input for creating or updating a directory user account, checked by data annotations.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Common;

public class CreateOrUpdateAzureUserRequest
{
    public Guid? CompanyContactId { get; set; }

    /// <summary>
    /// As the messages state, the email and name fields are required only when CompanyContactId is
    /// null; when a contact id is given they may be left empty.
    /// </summary>
    [RequiredIf(nameof(CompanyContactId), null, ErrorMessage = "Email address is required if you are not creating a new account from an existing employer contact")]
    [Display(Name = "Email Address")]
    public string? EmailAddress { get; set; }

    [RequiredIf(nameof(CompanyContactId), null, ErrorMessage = "Display Name is required if you are not creating a new account from an existing employer contact")]
    [Display(Name = "Display Name")]
    public string? DisplayName { get; set; }

    [RequiredIf(nameof(CompanyContactId), null, ErrorMessage = "First Name is required if you are not creating a new account from an existing employer contact")]
    [Display(Name = "First Name")]
    public string? FirstName { get; set; }

    [RequiredIf(nameof(CompanyContactId), null, ErrorMessage = "Last Name is required if you are not creating a new account from an existing employer contact")]
    [Display(Name = "Last Name")]
    public string? LastName { get; set; }

    /// <summary>
    /// Required in every case and at least 8 characters long, whatever CompanyContactId holds.
    /// </summary>
    [MinLength(8)]
    [Required(AllowEmptyStrings = false)]
    [Display(Name = "Password")]
    public string? Password { get; set; }
}
