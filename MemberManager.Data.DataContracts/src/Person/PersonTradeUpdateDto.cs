/*
 * Extends a person's trade with a primary-trade override and its required reason.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonTradeUpdateDto : PersonTradeDto
{
	/// <summary>
	/// Copies every settable property of the given PersonTradeDto; IsPrimaryTradeOverride stays
	/// false and OverrideReason null until the caller sets them.
	/// </summary>
	public static PersonTradeUpdateDto FromPersonTrade(PersonTradeDto dto) =>
		new()
		{
			PersonId = dto.PersonId,
			JourneymanFileDocument = dto.JourneymanFileDocument,
			JourneymanFileNumber = dto.JourneymanFileNumber,
			PersonTradeId = dto.PersonTradeId,
			RedSealFileDocument = dto.RedSealFileDocument,
			RedSealFileNumber = dto.RedSealFileNumber,
			TradeClassificationTypeId = dto.TradeClassificationTypeId,
			JourneymanFileStoredDocumentId = dto.JourneymanFileStoredDocumentId,
			RedSealFileStoredDocumentId = dto.RedSealFileStoredDocumentId,
			IsPrimaryTradeForPerson = dto.IsPrimaryTradeForPerson
		};

	public bool IsPrimaryTradeOverride { get; set; }

	/// <summary>
	/// Required only when IsPrimaryTradeOverride is true, and capped at 400 characters either way.
	/// </summary>
	[RequiredIf(propertyName: nameof(IsPrimaryTradeOverride), comparisonValue: true, ErrorMessage = "Please provide a reason for overriding the primary trade.")]
	[StringLength(400)]
	public string? OverrideReason { get; set; }
}
