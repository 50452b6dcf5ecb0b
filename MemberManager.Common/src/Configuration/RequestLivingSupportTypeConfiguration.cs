/*
 * Living support type IDs with no defaults, so all four must be set or the validity check fails,
 * plus helpers that classify a nullable type ID.
 */
namespace MemberManager.Common.Configuration;

public class RequestLivingSupportTypeConfiguration
{
    public int CampTypeId { get; set; }
    public int SubsistenceTypeId { get; set; }
    public int ChoiceOrBothTypeId { get; set; }
    public int NoneTypeId { get; set; }

    public List<int> AllValues => [CampTypeId, SubsistenceTypeId, ChoiceOrBothTypeId, NoneTypeId];
    /// <summary>
    /// ChoiceOrBoth counts for both camps and subsistence; null never matches.
    /// </summary>
    public bool IsTypeThatUsesCamps(int? livingSupportTypeId) =>
        livingSupportTypeId != null &&
        (livingSupportTypeId == CampTypeId || livingSupportTypeId == ChoiceOrBothTypeId);
    public bool IsTypeThatUsesSubsistence(int? livingSupportTypeId) =>
        livingSupportTypeId != null &&
        (livingSupportTypeId == SubsistenceTypeId || livingSupportTypeId == ChoiceOrBothTypeId);
    /// <summary>
    /// True for any type using camps or subsistence, so with distinct IDs only None and unknown IDs
    /// give false.
    /// </summary>
    public bool IsTypeThatMayUseTap(int? livingSupportTypeId) =>
        livingSupportTypeId != null &&
        (IsTypeThatUsesCamps(livingSupportTypeId) || IsTypeThatUsesSubsistence(livingSupportTypeId));
    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
