using System.Diagnostics.CodeAnalysis;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// DTO object for Job request cancellation reason type.
/// </summary>
/// <remarks>
/// Maps to data <see cref="JobRequestCancellationReasonType"/> entity object.
/// </remarks>
public class JobRequestCancellationReasonTypeDto : SimpleLookupDtoBase
{
	#region properties

	/// <summary>
	/// Primary key
	/// </summary>
	public int JobRequestCancellationReasonTypeId { get; set; }

	#endregion
}
