/*
 * Base row for company lists, shared by the employer, lodge and safety training provider rows. It
 * carries identity, city, archive and system flags, and the linked Rsap name, ID and number.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Company;

public class CompanyListItem
{
  public Guid CompanyId { get; set; }
  [Required(AllowEmptyStrings = false)]
  [StringLength(100)]
  public string CompanyName { get; set; }
  public int CompanyTypeId { get; set; }
  public string? City { get; set; }
  [StringLength(100)]
  public string? RsapName { get; set; }
  public Guid? RsapId { get; set; }
  public int? RsapNumber { get; set; }
  public bool IsArchived { get; set; }
  public bool IsSystemCompany { get; set; }
}
