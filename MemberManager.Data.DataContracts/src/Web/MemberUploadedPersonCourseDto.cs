/*
 * Course ticket that a member uploads for review. The verification fields come from
 * VerifiableDataModelDtoBase. It holds the person, the course, a listed provider or a free-text
 * other provider, ticket dates and number, and an optional stored document that is validated as a
 * nested object.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Web;

public class MemberUploadedPersonCourseDto : VerifiableDataModelDtoBase
{
    public Guid MemberUploadedPersonCourseId { get; set; }

    /// <summary>
    /// Required on a nullable Guid rejects an omitted person. On a plain Guid it would always pass,
    /// because the value is never null.
    /// </summary>
    [Required, Display(Name = "Person")] public Guid? PersonId { get; set; }

    [Required, Display(Name = "Course")] public int? CourseId { get; set; }

    [Display(Name = "Course Provider")] public Guid? CourseProviderCompanyId { get; set; }

    public bool IsOtherCourseProvider { get; set; }

    /// <summary>
    /// The condition property is named by a string literal, so the literal must change if
    /// IsOtherCourseProvider is renamed.
    /// </summary>
    [RequiredIf("IsOtherCourseProvider", true)]
    [Display(Name = "Other Course Provider"), StringLength(200)]
    public string OtherCourseProviderCompanyName { get; set; }

    [Required, Display(Name = "Ticket Issue Date")]
    public DateTimeOffset? TicketIssuedDate { get; set; }

    public DateTimeOffset? TicketExpiryDate { get; set; }
    [StringLength(35)] public string TicketNumber { get; set; }
    public Guid? StoredDocumentId { get; set; }

    [ValidateComplexType] public StoredDocumentDto? StoredDocument { get; set; }
}
