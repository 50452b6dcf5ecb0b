/*
 * Lodge list rows add a lodge number and the working dues rebate rate to the shared company
 * columns.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Company;

public class LodgeListItem : CompanyListItem
{
  [StringLength(8000)]
  public string LodgeNumber { get; set; }
  public decimal? WorkingDuesReimbursementRate { get; set; }
}
