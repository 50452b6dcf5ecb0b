using System.Diagnostics.CodeAnalysis;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// DTO object for grievance types.
/// </summary>
/// <remarks>
/// Maps to data <see cref="GrievanceType"/> entity object.
/// </remarks>
public class GrievanceTypeDto : SimpleLookupDtoBase
{
	#region properties

	/// <summary>
	/// Primary key
	/// </summary>
	public int GrievanceTypeId { get; set; }

	#endregion
}
