/*
 * Carries a count of records created and an optional starting death number.
 */
namespace MemberManager.Common.Accounting;

public class CreateOtherDeathAssessmentOwingRecordsResult
{
    public int RecordsCreated
    {
        get; set;
    }

    public int? StartingDeathNumber
    {
        get; set;
    }
}
