/*
 * Maps eight charge item kinds to database type ids, defaulting to 1 through 8.
 */
namespace MemberManager.Common.Configuration;

public class ChargeItemTypeConfiguration
{
    public int UnionDuesTypeId { get; set; } = 1;

    public int UnionDuesShortfallTypeId { get; set; } = 2;

    public int DeathAssessmentTypeId { get; set; } = 3;

    public int PermitFeesTypeId { get; set; } = 4;

    public int FieldDuesTypeId { get; set; } = 5;

    public int ShopDuesTypeId { get; set; } = 6;

    public int InitiationFeeTypeId { get; set; } = 7;

    public int ReinstatementFeeTypeId { get; set; } = 8;

    /// <summary>
    /// Rebuilt on each read from the current property values, so changing an id after startup is
    /// reflected in AllValues and in IsConfigurationValid.
    /// </summary>
    public List<int> AllValues =>
    [
        UnionDuesTypeId, UnionDuesShortfallTypeId, DeathAssessmentTypeId, PermitFeesTypeId, FieldDuesTypeId,
        ShopDuesTypeId, InitiationFeeTypeId, ReinstatementFeeTypeId
    ];

    /// <summary>
    /// Checks only that every id is positive; duplicate ids, such as two properties both set to 3,
    /// still pass.
    /// </summary>
    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
