/*
 * Holds the member status type IDs, defaulting to 1 through 5.
 */
namespace MemberManager.Common.Configuration;

public class MemberStatusTypeConfiguration
{
    public List<int> AllValues => [RetiredTypeId, SuspendedTypeId, WithdrawnTypeId, DeceasedTypeId, SickTypeId];

    public int RetiredTypeId { get; set; } = 1;
    public int SuspendedTypeId { get; set; } = 2;
    public int WithdrawnTypeId { get; set; } = 3;
    public int DeceasedTypeId { get; set; } = 4;
    public int SickTypeId { get; set; } = 5;

    /// <summary>
    /// Valid only while every ID is positive; a zero or negative value fails the check.
    /// </summary>
    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
