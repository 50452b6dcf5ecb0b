/*
 * Maps field position types to ids; only one type is defined, defaulting to 1.
 */
namespace MemberManager.Common.Configuration;

public class FieldPositionTypeConfiguration
{
    public int JourneypersonOtherTypeId { get; set; } = 1;

    public List<int> AllValues => new List<int>()
    {
        JourneypersonOtherTypeId
    };

    /// <summary>
    /// Returns false for null, for zero, and for any id not in AllValues; with defaults, 1 passes
    /// and 2 fails.
    /// </summary>
    public bool IsValidStatus(int? fieldPositionTypeId)
    {
        return fieldPositionTypeId.HasValue && fieldPositionTypeId!=0 && AllValues.Contains(fieldPositionTypeId.Value);
    }

    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
