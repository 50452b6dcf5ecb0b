using System.Diagnostics.CodeAnalysis;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// DTO object for grievance status types.
/// </summary>
/// <remarks>
/// Maps to data <see cref="GrievanceStatusType"/> entity object.
/// </remarks>
public class GrievanceStatusTypeDto : SimpleLookupDtoBase
{
	#region properties

	/// <summary>
	/// Primary key
	/// </summary>
	public int GrievanceStatusTypeId { get; set; }

	#endregion
}
