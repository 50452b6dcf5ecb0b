using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// DTO object for job request living support type.
/// </summary>
/// <remarks>
/// Maps to data <see cref="JobRequestLivingSupportType"/> entity object.
/// </remarks>
public class JobRequestLivingSupportTypeDto : SimpleLookupDtoBase
{
	#region properties

	/// <summary>
	/// Primary key
	/// </summary>
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int JobRequestLivingSupportTypeId { get; set; }

	#endregion
}
