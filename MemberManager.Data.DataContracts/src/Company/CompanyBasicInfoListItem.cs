/*
 * Carries one company's basic details for list displays. Its phone, fax and address objects may be
 * null, unlike CompanyDto, whose constructor builds them.
 */
using MemberManager.Common;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Company;

public class CompanyBasicInfoListItem
{
  public Guid CompanyId { get; set; }
  public string CompanyName { get; set; }
  public int CompanyTypeId { get; set; }

  public PhoneNumberDto? PhoneNumber { get; set; }

  public PhoneNumberDto? FaxNumber { get; set; }

  public AddressDto? Address { get; set; }

  public int? RsapNumber { get; set; }
  /// <summary>
  /// Only the Rsap name has a length limit; the Rsap number is not checked.
  /// </summary>
  [StringLength(100)]
  public string? RsapName { get; set; }

  public bool IsArchived { get; set; }

  public string? Notes { get; set; }
}
