/*
 * Holds one company contact's editable details and the role flags for that contact, checked
 * through data annotations. The constructor builds both work phone numbers and the fax number, so
 * nested validation and form binding start with objects to inspect. Computed members give a
 * display name and expose the main phone through the business-card interface. Another computed
 * member reports whether a partner portal account exists.
 */
using MemberManager.Common;
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Company;

public class CompanyContactDto : AuditInformationDtoBase, IBusinessCard
{
  public CompanyContactDto()
  {
    PhoneNumber = new PhoneNumberWithExtensionDto { NumberType = "Work" };
    SecondaryPhoneNumber = new PhoneNumberWithExtensionDto { NumberType = "Work" };
    FaxNumber = new PhoneNumberDto { NumberType = "Fax" };
  }

  public Guid CompanyContactId { get; set; }

  public Guid CompanyId { get; set; }

  [Required(AllowEmptyStrings = false)]
  [StringLength(40)]
  [Display(Name = "First Name")]
  public string FirstName { get; set; }

  [StringLength(100)]
  [Display(Name = "Middle Name")]
  public string? MiddleName { get; set; }

  [StringLength(40)]
  [Required(AllowEmptyStrings = false)]
  [Display(Name = "Last Name")]
  public string LastName { get; set; }

  [Required(AllowEmptyStrings = false)]
  [StringLength(256)]
  [EmailAddress]
  [Display(Name = "Email Address")]
  public string EmailAddress { get; set; }

  [ValidateComplexType]
  public PhoneNumberWithExtensionDto PhoneNumber { get; set; }

  [ValidateComplexType]
  public PhoneNumberWithExtensionDto SecondaryPhoneNumber { get; set; }

  [ValidateComplexType]
  public PhoneNumberDto FaxNumber { get; set; }

  public bool IsJobOrderContact { get; set; }

  public bool IsWorksiteContact { get; set; }

  public bool IsQualityControlContact { get; set; }

  public bool IsPayrollContact { get; set; }

  public bool IsLabourRelationContact { get; set; }

  public bool IsPartnerPortalCompanyAdmin { get; set; }

  [StringLength(50)]
  public string? AzureDirectoryObjectId { get; set; }

  public bool IsAccountDisabled { get; set; }

  /// <summary>
  /// Required only when IsAccountDisabled is true; otherwise it may be left empty.
  /// </summary>
  [RequiredIf(nameof(IsAccountDisabled), true, ErrorMessage = $"Please provide a reason for the account being disabled")]
  [StringLength(400)]
  public string AccountDisabledReason { get; set; }

  public bool IsArchived { get; set; }

  /// <summary>
  /// For calendar entries and other displays
  /// </summary>
  public string FullName
  {
    get
    {
      // A blank or whitespace-only middle name is skipped. For example, "Al", " ", "Li" gives "Al
      // Li" with no doubled space.
      if (!string.IsNullOrWhiteSpace(MiddleName))
      {
        return $"{FirstName} {MiddleName} {LastName}";
      }

      return $"{FirstName} {LastName}";
    }
  }

  /// <summary>
  /// Returns the same PhoneNumber object, seen as a PhoneNumberDto.
  /// </summary>
  public PhoneNumberDto Phone => PhoneNumber;
  /// <summary>
  /// True when a directory object ID is set; an ID made only of whitespace counts as absent.
  /// </summary>
  public bool HasPartnerPortalAccount => !string.IsNullOrWhiteSpace(AzureDirectoryObjectId);
}
