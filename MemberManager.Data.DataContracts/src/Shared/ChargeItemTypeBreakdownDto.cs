using System.ComponentModel.DataAnnotations;


using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// DTO class for <see cref="ChargeItemTypeBreakdownDto"/>s.
/// </summary>
public class ChargeItemTypeBreakdownDto : AuditInformationDtoBase, ILookupDto
{
	/// <summary>
	/// Primary key
	/// </summary>
	public int ChargeItemTypeBreakdownId { get; set; }
	/// <summary>
	/// The parent <see cref="ChargeItemTypeDto"/>.
	/// </summary>
	[Required]
	public int? ChargeItemTypeId { get; set; }
	/// <summary>
	/// The description of the breakdown item.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[StringLength(200)]
	public string Description { get; set; }
	/// <summary>
	/// The unit cost for the breakdown item.
	/// </summary>
	[Required]
	[Display(Name = "Unit Cost")]
	public decimal? UnitCost { get; set; }
	/// <summary>
	/// The general ledger code for the breakdown item.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[Display(Name = "GL Code")]
	[StringLength(20)]
	public string GeneralLedgerCode { get; set; }
	/// <summary>
	/// Flag specifying whether the breakdown is active.
	/// </summary>
	public bool IsActive { get; set; }
	/// <inheritdoc />
	[JsonIgnore]
	public int RecordId
	{
		// RecordId is an alias over the primary key, so setting either one changes both; it is
		// excluded from JSON so the key is serialized only once.
		get => ChargeItemTypeBreakdownId;
		set => ChargeItemTypeBreakdownId = value;
	}

	/// <summary>
	/// Creates a copy of the object.
	/// </summary>
	/// <returns>
	/// A copy of the object.
	/// </returns>
	public ChargeItemTypeBreakdownDto Clone()
	{
		// MemberwiseClone copies fields one level deep; every property here is a value type or a
		// string, so the copy shares no mutable state with the original.
		return (ChargeItemTypeBreakdownDto)MemberwiseClone();
	}
}
