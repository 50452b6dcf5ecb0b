using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// DTO object for credit transaction types. Maps to data <see cref="CreditTransactionType"/> entity object.
/// </summary>
public class CreditTransactionTypeDto : SimpleLookupDtoBase, ILookupDto
{
	/// <summary>
	/// Primary key
	/// </summary>
	public int CreditTransactionTypeId { get; set; }
	/// <summary>
	/// Indicates whether the credit transaction type represents a deposit.
	/// </summary>
	public bool IsDepositType { get; set; }
	/// <inheritdoc />
	[JsonIgnore]
	public int RecordId
	{
		// Alias over CreditTransactionTypeId, hidden from JSON so the key is serialized once.
		get => CreditTransactionTypeId;
		set => CreditTransactionTypeId = value;
	}
}
