/*
 * Row for listing a person's trades with names resolved; TradeName and
 * TradeTradeClassificationLevel start as null! and must be filled by whoever builds the row.
 */
namespace MemberManager.Data.DataContracts.Person;

public class PersonTradeListItem
{
	public Guid PersonId { get; set; }

	public Guid PersonTradeId { get; set; }
	public bool IsPrimaryTradeForPerson { get; set; }
	public int TradeClassificationTypeId { get; set; }
	public string? TradeClassificationType { get; set; }
	public int TradeTypeId { get; set; }
	public string TradeName { get; set; } = null!;
	public bool IsWelderTrade { get; set; }
	public string TradeTradeClassificationLevel { get; set; } = null!;
}
