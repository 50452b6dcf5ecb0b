/*
 * Transaction batch source IDs default to 1 through 11. One list holds the subset a user may
 * choose, and a check requires every ID to be positive.
 */
namespace MemberManager.Common.Configuration;

public class TransactionBatchSourceConfiguration
{
    public List<int> AllValues => [
        EdmontonAdminTypeId,
        CalgaryTypeId,
        ApprenticeshipMechanicalTrainingCentreTypeId,
        WeldCenterTypeId,
        OnlinePaymentTypeId,
        PayrollDeductionsTypeId,
        TravelCardReimbursementsTypeId,
        ReimbursementsTypeId,
        JobStewardReimbursementTypeId,
        As400ConvertedTypeId,
        CashOutCreditsTypeId
        ];
    /// <summary>
    /// With defaults this yields [1, 2, 3, 4]; sources 5 to 11 appear in AllValues only, so they
    /// pass validation but are excluded from this list.
    /// </summary>
    public List<int> UserSelectableValues => [
        EdmontonAdminTypeId,
        CalgaryTypeId,
        ApprenticeshipMechanicalTrainingCentreTypeId,
        WeldCenterTypeId
        ];

    public int EdmontonAdminTypeId { get; set; } = 1;
    public int CalgaryTypeId { get; set; } = 2;
    public int ApprenticeshipMechanicalTrainingCentreTypeId { get; set; } = 3;
    public int WeldCenterTypeId { get; set; } = 4;
    public int OnlinePaymentTypeId { get; set; } = 5;
    public int PayrollDeductionsTypeId { get; set; } = 6;
    public int TravelCardReimbursementsTypeId { get; set; } = 7;
    public int ReimbursementsTypeId { get; set; } = 8;
    public int JobStewardReimbursementTypeId { get; set; } = 9;
    public int As400ConvertedTypeId { get; set; } = 10;
    public int CashOutCreditsTypeId { get; set; } = 11;

    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
