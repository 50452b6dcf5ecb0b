/*
 * Holds a full company record for editing, including its contacts. The constructor creates the
 * address, the required work phone, the optional fax number and an empty contact list. This gives
 * ValidateComplexType objects to walk, and callers can add contacts without a null check.
 */
using MemberManager.Common;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Company;

public class CompanyDto
{
  public CompanyDto()
  {
    Address = new AddressDto { IsRequired = true };
    PhoneNumber = new PhoneNumberDto { IsRequired = true, NumberType = "Work" };
    FaxNumber = new PhoneNumberDto { IsRequired = false, NumberType = "Fax" };
    Contacts = new List<CompanyContactDto>();
  }

  public Guid CompanyId { get; set; }

  [Required(AllowEmptyStrings = false)]
  [Display(Name = "Company Name")]
  [StringLength(100)]
  public string CompanyName { get; set; }

  /// <summary>
  /// Nullable so that an unselected type fails Required instead of quietly becoming zero.
  /// </summary>
  [Required]
  [Display(Name = "Company Type")]
  public int? CompanyTypeId { get; set; }

  [Required]
  [ValidateComplexType]
  public AddressDto Address { get; set; }

  [Required]
  [ValidateComplexType]
  [Display(Name = "Phone Number")]
  public PhoneNumberDto PhoneNumber { get; set; }

  [ValidateComplexType]
  public PhoneNumberDto FaxNumber { get; set; }

  [StringLength(4000)]
  public string? Notes { get; set; }

  public bool IsArchived { get; set; }
  [StringLength(100)]
  public string? RsapName { get; set; }
  public Guid? RsapId { get; set; }

  public int? RsapNumber { get; set; }
  public bool IsSystemCompany { get; set; }
  /// <summary>
  /// Accepts percentages from 0 to 100 inclusive. Null passes, because Range does not check null
  /// values.
  /// </summary>
  [RangeAttribute(0, 100)]
  [Display(Name = "Working Dues Rebate %")]
  public decimal? WorkingDuesReimbursementRate { get; set; }

  public List<CompanyContactDto> Contacts { get; set; }
}
