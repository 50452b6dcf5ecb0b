using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Dispatch;

/// <summary>
/// One person signed onto a list, as shown to dispatchers.
/// </summary>
public class PersonSignedToOutOfWorkListListItem : PersonWithFullNameBase
{
  public Guid OutOfWorkRegistrationId { get; set; }
  public Guid PersonId { get; set; }
  public DateTimeOffset RegistrationDate { get; set; }
  public bool HasSocialInsuranceNumberBeenCollected { get; set; }
  /// <summary>
  /// is "TelephoneRegistrationActivity" then preferred name is not given, so leave it optional
  /// </summary>
  public string? PreferredName { get; set; }
  public bool IsBackFill { get; set; }
  /// <summary>
  /// Only applicable if IsBackFill is false
  /// </summary>
  public int? PassOnCallTypeId { get; set; }
  /// <summary>
  /// Only applicable if IsBackFill is false
  /// </summary>
  public string? PassOnCallTypeName { get; set; }
  public int OutOfWorkRegistryId { get; set; }
  public string OutOfWorkRegistryName { get; set; }
  /// <summary>
  /// long, unlike the int positions elsewhere, matching the type this row is loaded with.
  /// </summary>
  public long ListPosition { get; set; }
  public int? TradeClassificationTypeId { get; set; }
  public string? TradeClassificationName { get; set; }
  public string? HighestSkillLevel { get; set; }
  /// <summary>
  /// Display hint for the row; the values are defined by the code that reads them.
  /// </summary>
  public int? RowColorId { get; set; }
  public int? MemberTypeId { get; set; }
  public string? MemberType { get; set; }
  public int? MemberStatusTypeId { get; set; }
  public string? MemberStatusType { get; set; }
  public string SocialInsuranceNumber { get; set; }
  public string? RegistrationNumber { get; set; }
}
