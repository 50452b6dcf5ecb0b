using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// DTO object for job request types.
/// </summary>
/// <remarks>
/// Maps to data <see cref="JobRequestJobType"/> entity object.
/// </remarks>
public class JobRequestJobTypeDto
{
	#region properties

	/// <summary>
	/// Primary key
	/// </summary>
	public int JobRequestJobTypeId { get; set; }
	/// <summary>
	/// Name of the record type.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[StringLength(200)]
	[Display(Name = "Request Job Type Name")]
	public string JobRequestJobTypeName { get; set; }
	/// <summary>
	/// Numeric value of the Working Dues percentage. Must be positive. Keeping as decimal to keep math simpler.
	/// </summary>
	[Required]
	[Display(Name = "Working Dues %")]
	public decimal? WorkingDuesPercentage { get; set; }
	/// <summary>
	/// Indicates whether this value is active or not.
	/// </summary>
	public bool IsActive { get; set; }

	#endregion
}
