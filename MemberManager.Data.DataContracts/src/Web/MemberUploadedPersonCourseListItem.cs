/*
 * Flat list row for an uploaded course ticket. It holds the person's name, the course and provider
 * names, ticket details and audit fields, and the issue date is non-null here.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Web;

public class MemberUploadedPersonCourseListItem : AuditInformationDtoBase
{
    public Guid MemberUploadedPersonCourseId { get; set; }
    public Guid PersonId { get; set; }
    public string? FirstName { get; set; }
    public string? LastName { get; set; }

    /// <summary>
    /// Trimming drops the space when one part is missing: a null FirstName with LastName "Lee"
    /// gives "Lee", and both null give an empty string.
    /// </summary>
    public string FullName => $"{FirstName} {LastName}".Trim();

    public int CourseId { get; set; }
    public string CourseName { get; set; }
    public string CourseProviderName { get; set; }

    [StringLength(200)] public string OtherCourseProviderCompanyName { get; set; }

    public DateTimeOffset TicketIssuedDate { get; set; }
    public DateTimeOffset? TicketExpiryDate { get; set; }
    [StringLength(35)] public string TicketNumber { get; set; }
    public Guid? StoredDocumentId { get; set; }

    public StoredDocumentDto? StoredDocument { get; set; }
}
