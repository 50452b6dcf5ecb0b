/*
 * A flat row for listing apprentice file courses. It carries the course fields plus audit values
 * that are declared directly rather than inherited, and it has no validation attributes.
 */
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Apprentice;

public class ApprenticeFileCourseListItem
{
    public Guid ApprenticeFileId { get; set; }
    public Guid ApprenticeFileCourseId { get; set; }
    /// <summary>
    /// Unlike the course DTO's nullable DateTimeOffset, this is a non-null date-only value, so an
    /// unset date reads as DateOnly's default.
    /// </summary>
    public DateOnly StartDate { get; set; }
    public string Course { get; set; }
    /// <summary>
    /// This row has ApprenticeYear, which the course DTO does not.
    /// </summary>
    public int? ApprenticeYear { get; set; }
    public int? BookChequeNumber { get; set; }
    public decimal? BookChequeAmount { get; set; }
    public int? TuitionChequeNumber { get; set; }
    public decimal? TuitionChequeAmount { get; set; }
    public int? TheoryGrade { get; set; }
    public int? PracticalGrade { get; set; }
    public int? AITTheoryGrade { get; set; }
    public int? AITPracticalGrade { get; set; }
    public int? InterProvincialGrade { get; set; }
    public decimal? AverageMark { get; set; }
    /// <summary>
    /// The course is shown here by name as a string, while the DTO carries only
    /// ApprenticeCourseTypeId.
    /// </summary>
    public string CourseResult { get; set; }
    public bool IsWithdrawn { get; set; }
    public bool IsCourseChallenged { get; set; }
    public Guid? RegistrationStoredDocumentId { get; set; }
    public StoredDocumentDto RegistrationStoredDocument { get; set; }
    public Guid? WithdrawalStoredDocumentId { get; set; }
    public StoredDocumentDto WithdrawalStoredDocument { get; set; }
    public Guid? CourseResultsStoredDocumentId { get; set; }
    public StoredDocumentDto CourseResultsStoredDocument { get; set; }
    public Guid? BookAllowanceStoredDocumentId { get; set; }
    public StoredDocumentDto BookAllowanceStoredDocument { get; set; }
    /// <summary>
    /// The audit values are declared here because this class does not derive from
    /// AuditInformationDtoBase. Only CreatedOn is non-nullable.
    /// </summary>
    public DateTimeOffset CreatedOn { get; set; }
    public string CreatedBy { get; set; }
    public DateTimeOffset? UpdatedOn { get; set; }
    public string UpdatedBy { get; set; }
}
