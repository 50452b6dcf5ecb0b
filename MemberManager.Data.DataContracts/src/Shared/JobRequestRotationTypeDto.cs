using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// DTO object for job request rotation type.
/// </summary>
/// <remarks>
/// Maps to data <see cref="JobRequestRotationType"/> entity object.
/// </remarks>
public class JobRequestRotationTypeDto : SimpleLookupDtoBase
{
	#region properties

	/// <summary>
	/// Primary key
	/// </summary>
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int JobRequestRotationTypeId { get; set; }

	#endregion
}
