using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// DTO object for job request status types.
/// </summary>
/// <remarks>
/// Maps to data <see cref="JobRequestStatusType"/> entity object.
/// </remarks>
public class JobRequestStatusTypeDto : SimpleLookupDtoBase
{
	#region properties

	/// <summary>
	/// Primary key
	/// </summary>
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int JobRequestStatusTypeId { get; set; }

	#endregion
}
