/*
 * Remittance item type IDs default to 1 through 5, and a subset of them is exempt from requiring
 * gross working dues.
 */
namespace MemberManager.Common.Configuration;

public class RemittanceItemTypeConfiguration
{
    public List<int> AllValues => [
        UnionDuesTypeId,
        FieldDuesTypeId,
        ShopDuesTypeId,
        DeathAssessmentsTypeId,
        InitiationFeesTypeId
        ];

    /// <summary>
    /// Example with defaults: yields [1, 4, 5], so field and shop dues (2 and 3) are the items
    /// outside this list.
    /// </summary>
    public List<int> ExemptFromRequiringGrossWorkingDues => [
        UnionDuesTypeId,
        DeathAssessmentsTypeId,
        InitiationFeesTypeId
        ];

    public int UnionDuesTypeId { get; set; } = 1;
    public int FieldDuesTypeId { get; set; } = 2;
    public int ShopDuesTypeId { get; set; } = 3;
    public int DeathAssessmentsTypeId { get; set; } = 4;
    public int InitiationFeesTypeId { get; set; } = 5;

    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
