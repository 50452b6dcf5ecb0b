/*
 * Records one course taken on an apprentice file, with audit fields inherited from
 * AuditInformationDtoBase. It holds cheque numbers and amounts, several grades, a result, and four
 * optional stored documents. Each document is carried as a nullable id plus a StoredDocumentDto.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Apprentice;

public class ApprenticeFileCourseDto : AuditInformationDtoBase
{
    public Guid ApprenticeFileCourseId { get; set; }
    public Guid ApprenticeFileId { get; set; }

    /// <summary>
    /// The type is nullable so that an unselected course type fails Required instead of becoming 0.
    /// </summary>
    [Required]
    [Display(Name = "Apprentice Course Type")]
    public int? ApprenticeCourseTypeId { get; set; }

    [Required]
    [Display(Name = "Start Date")]
    public DateTimeOffset? StartDate { get; set; }

    public int? BookChequeNumber { get; set; }
    public decimal? BookChequeAmount { get; set; }
    public int? TuitionChequeNumber { get; set; }
    public decimal? TuitionChequeAmount { get; set; }
    public int? TheoryGrade { get; set; }
    public int? PracticalGrade { get; set; }
    public int? AITTheoryGrade { get; set; }
    public int? AITPracticalGrade { get; set; }
    public int? InterProvincialGrade { get; set; }

    /// <summary>
    /// Course results longer than 50 characters fail validation.
    /// </summary>
    [StringLength(50)]
    public string CourseResult { get; set; }

    public bool IsCourseChallenged { get; set; }
    public bool IsWithdrawn { get; set; }

    /// <summary>
    /// The id and the document object are independent auto-properties, so setting one does not set
    /// the other. The same holds for each pair below.
    /// </summary>
    public Guid? RegistrationStoredDocumentId { get; set; }
    public StoredDocumentDto RegistrationStoredDocument { get; set; }

    public Guid? WithdrawalStoredDocumentId { get; set; }
    public StoredDocumentDto WithdrawalStoredDocument { get; set; }

    public Guid? CourseResultsStoredDocumentId { get; set; }
    public StoredDocumentDto CourseResultsStoredDocument { get; set; }

    public Guid? BookAllowanceStoredDocumentId { get; set; }
    public StoredDocumentDto BookAllowanceStoredDocument { get; set; }
    /// <summary>
    /// AverageMark is stored as given, not computed from the grades above.
    /// </summary>
    public decimal? AverageMark { get; set; }
}
