using System.Diagnostics.CodeAnalysis;


using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// DTO object for company types.
/// </summary>
/// <remarks>
/// Maps to data <see cref="CompanyType"/> entity object.
/// </remarks>
public class CompanyTypeDto : SimpleLookupDtoBase, ILookupDto
{
	#region properties

	/// <summary>
	/// Primary key
	/// </summary>
	public int CompanyTypeId { get; set; }
	/// <inheritdoc />
	[JsonIgnore]
	public int RecordId
	{
		// Alias over CompanyTypeId, hidden from JSON so the key is serialized once.
		get => CompanyTypeId;
		set => CompanyTypeId = value;
	}

	#endregion
}
