/*
 * Row for a report of members whose job-ready course tickets are expiring, with name, course,
 * issue and expiry dates and standing fields. FirstName, LastName, CourseName and CreatedBy start
 * as null! and must be filled when the row is built.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonWithExpiringJobReadyTicketsListItem
{
	public Guid? PersonId { get; set; }
	[StringLength(40)]
	public string FirstName { get; set; } = null!;
	[StringLength(40)]
	public string LastName { get; set; } = null!;
	[StringLength(100)]
	public string? MiddleName { get; set; }
	public int CourseId { get; set; }
	[StringLength(200)]
	public string CourseName { get; set; } = null!;
	public Guid? PersonCourseId { get; set; }
	public DateOnly? IssuedDate { get; set; }
	public DateOnly? ExpiryDate { get; set; }
	public DateTimeOffset? CreatedOn { get; set; }
	[StringLength(200)]
	public string CreatedBy { get; set; } = null!;
	public bool? InGoodStanding { get; set; }
	public int? MemberTypeId { get; set; }
	public int? MemberStatusTypeId { get; set; }
	[StringLength(5)]
	public string? CurrentWorkDivision { get; set; }
}
