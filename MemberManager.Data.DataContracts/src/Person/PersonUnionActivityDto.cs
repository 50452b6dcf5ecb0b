/*
 * Logs one typed union activity for a person.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonUnionActivityDto : SoftDeleteAuditInformationDtoBase
{
	/// <summary>
	/// Defaults ActivityDate to the local current time with offset, so a new instance already
	/// satisfies its Required rule.
	/// </summary>
	public PersonUnionActivityDto()
	{
		this.ActivityDate = DateTimeOffset.Now;
	}

	public Guid PersonUnionActivityId { get; set; }

	[Required]
	[Display(Name = "Person ID")]
	public Guid? PersonId { get; set; }

	[Required]
	[Display(Name = "Union Activity Type")]
	public int? UnionActivityTypeId { get; set; }

	[Required]
	[Display(Name = "Activity Date")]
	public DateTimeOffset? ActivityDate { get; set; }
}
