namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// An interface for a generic lookup setting used for enum values
/// </summary>
public interface ILookupDto
{
	/// <summary>
	/// The enum value of the lookup record
	/// </summary>
	int RecordId { get; set; }

	/// <summary>
	/// A flag indicating whether the setting is currently being used by the system
	/// </summary>
	bool IsActive { get; set; }
}
