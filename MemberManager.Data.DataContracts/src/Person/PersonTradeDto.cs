/*
 * Links a person to one trade classification, with optional journeyman and Red Seal file numbers
 * and documents; PersonTradeUpdateDto builds on it.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonTradeDto
{
	public Guid PersonTradeId { get; set; }
	public bool IsPrimaryTradeForPerson { get; set; }

	[StringLength(35)]
	public string? JourneymanFileNumber { get; set; }
	[StringLength(35)]
	public string? RedSealFileNumber { get; set; }

	public Guid PersonId { get; set; }

	/// <summary>
	/// Nullable so that an unselected value fails Required instead of defaulting to 0.
	/// </summary>
	[Required]
	[Display(Name = "Trade Classification")]
	public int? TradeClassificationTypeId { get; set; }


	public Guid? JourneymanFileStoredDocumentId { get; set; }

	[ValidateComplexType]
	public MemberManager.Common.StoredDocumentDto? JourneymanFileDocument { get; set; }

	public Guid? RedSealFileStoredDocumentId { get; set; }

	[ValidateComplexType]
	public MemberManager.Common.StoredDocumentDto? RedSealFileDocument { get; set; }

	/// <summary>
	/// Both flags look only at the stored document ids, so a document object attached without an id
	/// still reports false.
	/// </summary>
	public bool HasJourneymanDocument
	{
		get => this.JourneymanFileStoredDocumentId.HasValue;
	}
	public bool HasRedSealDocument
	{
		get => this.RedSealFileStoredDocumentId.HasValue;
	}
}
