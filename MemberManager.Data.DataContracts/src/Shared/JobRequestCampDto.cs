using System.Diagnostics.CodeAnalysis;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// DTO object for job request camp.
/// </summary>
/// <remarks>
/// Maps to data <see cref="JobRequestCamp"/> entity object.
/// </remarks>
public class JobRequestCampDto : SimpleLookupDtoBase
{
	#region properties

	/// <summary>
	/// Primary key
	/// </summary>
	public int JobRequestCampId { get; set; }

	#endregion
}
