using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// DTO object for job request shift schedule type.
/// </summary>
/// <remarks>
/// Maps to data <see cref="JobRequestShiftScheduleType"/> entity object.
/// </remarks>
public class JobRequestShiftScheduleTypeDto : SimpleLookupDtoBase
{
	#region properties

	/// <summary>
	/// Primary key
	/// </summary>
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int JobRequestShiftScheduleTypeId { get; set; }

	#endregion
}
