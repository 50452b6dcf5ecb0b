using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// DTO object for Job request open to type.
/// </summary>
/// <remarks>
/// Maps to data <see cref="JobRequestOpenToType"/> entity object.
/// </remarks>
public class JobRequestOpenToTypeDto : SimpleLookupDtoBase
{
	#region properties

	/// <summary>
	/// Primary key
	/// </summary>
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int JobRequestOpenToTypeId { get; set; }

	#endregion
}
