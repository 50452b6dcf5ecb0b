/*
 * Describes a person on a current dispatch: their member type, status and trade, and the company,
 * worksite and job request they work under. It also gives the position filled. Name fields come
 * from PersonWithFullNameBase. The DispatchedAs fields are kept apart from the current MemberType
 * and MemberStatusType, so the two can differ.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Dispatch;

public class PersonCurrentlyWorkingListItem : PersonWithFullNameBase
{
  public Guid PersonId { get; set; }
  public int? MemberTypeId { get; set; }
  [StringLength(200)]
  public string? MemberType { get; set; }
  public int? MemberStatusTypeId { get; set; }
  [StringLength(200)]
  public string? MemberStatusType { get; set; }
  [StringLength(10)]
  public string? RegistrationNumber { get; set; }

  public int? PrimaryTradeClassificationTypeId { get; set; }
  [StringLength(50)]
  public string? PrimaryTradeClassificationName { get; set; }
  /// <summary>
  /// Every dispatch link below is nullable, so a row may have none of these details filled in.
  /// </summary>
  public Guid? JobRequestDispatchId { get; set; }
  public Guid? CompanyId { get; set; }
  [StringLength(100)]
  public string? CompanyName { get; set; }
  public int? WorksiteId { get; set; }
  [StringLength(200)]
  public string? WorksiteName { get; set; }
  public Guid? JobRequestId { get; set; }
  public int? JobRequestNumber { get; set; }
  public int? ShopPositionTypeId { get; set; }
  public int? FieldPositionTypeId { get; set; }
  [StringLength(200)]
  public string? PositionName { get; set; }
  public bool? IsNameHire { get; set; }
  public bool? IsTestingRequired { get; set; }
  [StringLength(200)]
  public string? DispatchedAsMemberType { get; set; }
  public int? DispatchedAsMemberTypeId { get; set; }
  [StringLength(200)]
  public string? DispatchedAsMemberStatusType { get; set; }
  public int? DispatchedAsMemberStatusTypeId { get; set; }
  public DateTimeOffset? DispatchDate { get; set; }
  public DateOnly? StartDate { get; set; }
}
