/*
 * Carries only a person id and a new union registration number, which must be non-empty and at
 * most 10 characters.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonUnionRegistrationNumberPatchModel
{
	[GuidRequired]
	public Guid PersonId { get; set; }
	
	[StringLength(10)]
	[Required(AllowEmptyStrings = false)]
	[Display(Name="Registration #")]
	public string? UnionRegistrationNumber { get; set; }
}
