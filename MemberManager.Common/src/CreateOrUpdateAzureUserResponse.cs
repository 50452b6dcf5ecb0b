/*
 * Outcome of a user create or update: the account's email, display name, linked contact and
 * directory object id, plus a success flag and an error message.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Common;

public class CreateOrUpdateAzureUserResponse
{
    [Display(Name = "Email Address")]
    public string? EmailAddress { get; set; }

    [Display(Name = "Display Name")]
    public string? DisplayName { get; set; }

    public Guid? CompanyContactId { get; set; }

    public string? AzureDirectoryObjectId { get; set; }

    public bool IsSuccess { get; set; }

    public string? ErrorMessage { get; set; }
}
