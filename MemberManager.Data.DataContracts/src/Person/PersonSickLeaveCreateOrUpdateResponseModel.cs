/*
 * Returns the saved sick leave record together with a CreateOtherDeathAssessmentOwingRecordsResult
 * from the same operation.
 */
using MemberManager.Common.Accounting;

namespace MemberManager.Data.DataContracts.Person;

public class PersonSickLeaveCreateOrUpdateResponseModel
{
	public PersonSickLeaveDto? PersonSickLeave { get; set; }
	public CreateOtherDeathAssessmentOwingRecordsResult? CreateOtherDeathAssessmentOwingRecordsResult { get; set; }
}
