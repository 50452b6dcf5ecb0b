using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// Dto class for <see cref="CommunicationLogEntryType"/>.
/// </summary>
public class CommunicationLogEntryTypeDto : SimpleLookupDtoBase
{
	/// <summary>
	/// Primary key.
	/// </summary>
	public int CommunicationLogEntryTypeId { get; set; }
}
