/*
 * Member type IDs with defaults 1 to 4; the configuration counts as valid only when all four are
 * positive.
 */
namespace MemberManager.Common.Configuration;

public class MemberTypeConfiguration
{
    public List<int> AllValues => [MemberTypeId, PreApprovedApprenticeTypeId, TravelCardTypeId, PermitTypeId];

    public int MemberTypeId { get; set; } = 1;
    public int PreApprovedApprenticeTypeId { get; set; } = 2;
    public int TravelCardTypeId { get; set; } = 3;
    public int PermitTypeId { get; set; } = 4;

    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
