/*
 * Search hit offered when choosing a complainant: a person with a dispatch record, the job request
 * and labour agreement it came under, dispatch and employment dates, and the position name.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Grievance;

public class GrievanceComplainantSearchResult : PersonWithFullNameBase
{
    // History

    public bool DispatchedFromJobRequest { get; set; }

    public Guid JobRequestId { get; set; }

    public int LabourAgreementId { get; set; }

    public string? LabourAgreement { get; set; }

    // Record

    public Guid RecordId { get; set; }

    /// <summary>
    /// Nullable while RecordId is not, so a hit can exist without a dispatch id;
    /// DispatchedFromJobRequest is kept as a separate flag.
    /// </summary>
    public Guid? JobRequestDispatchId { get; set; }

    // Person

    public Guid PersonId { get; set; }

    public string? PreferredName { get; set; }

    // Dates

    public DateTimeOffset DispatchDate { get; set; }

    public DateOnly StartDate { get; set; }

    public DateOnly? TerminationNoticeDate { get; set; }

    public DateOnly? TerminationEffectiveDate { get; set; }

    // Position

    public string? PositionName { get; set; }
}
