using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;

using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// DTO class representing a read-only <see cref="ChargeItemType"/> object.
/// </summary>
public class ChargeItemTypeDto : AuditInformationDtoBase, ILookupDto
{
	/// <summary>
	/// The minimum breakdown count for which breakdown items are required in the type.
	/// </summary>
	public const int MinimumBreakdownCount = 2;

	/// <summary>
	/// Primary key
	/// </summary>
	public int ChargeItemTypeId { get; set; }
	/// <summary>
	/// The <see cref="ChargeItemGroupDto"/> that the type belongs to.
	/// </summary>
	[Required]
	[Display(Name = "Charge Item Group")]
	public int? ChargeItemGroupId { get; set; }
	/// <summary>
	/// Description for the type.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[StringLength(200)]
	public string Description { get; set; }
	/// <summary>
	/// The default unit cost for the charge item.
	/// </summary>
	[Range(.01, Double.MaxValue, ErrorMessage = "The minimum unit cost is $0.01")]
	[Display(Name = "Unit Cost")]
	[RequiredIf(nameof(IsUnitCostRequired), true, ErrorMessage = "A unit cost is required if there are no active breakdown items added, or there are less than 2, or if unit cost input is not permitted")]
	public decimal? UnitCost { get; set; }
	/// <summary>
	/// Indicates whether the user can specify an amount when charging an item of this type.
	/// Items of this type must be tax exempt.
	/// </summary>
	/// <remarks>
	/// When this property is true, there will be no specified <see cref="UnitCost"/> when an item of this type is added to a <see cref="ChargeDto"/>.
	/// </remarks>
	public bool IsUserAmountInputAllowed { get; set; }
	/// <summary>
	/// Flag specifying whether the quantity of the charge item can be adjusted by the user.
	/// </summary>
	public bool IsQuantityAdjustmentAllowed { get; set; }
	/// <summary>
	/// Indicates whether a user can specify whether an item of this type is charged in full, charged with adjusted quantity, or Not Charged.
	/// </summary>
	public bool IsSelectionOnPaymentAllowed { get; set; }
	/// <summary>
	/// Flag specifying whether a charge item of this type can be paid online by the user.
	/// </summary>
	public bool IsOnlinePaymentAllowed { get; set; }
	/// <summary>
	/// Flag specifying whether charge items can be refundable and available for refund when entering a refund earning.
	/// </summary>
	public bool IsRefundable { get; set; }
	/// <summary>
	/// Flag specifying whether the GST is subject to GST calculation.
	/// </summary>
	public bool IsTaxable { get; set; }
	/// <summary>
	/// The general ledger code for the charge item.
	/// </summary>
	[Display(Name = "GL Code")]
	[StringLength(20)]
	[RequiredIf(nameof(IsGeneralLedgerRequired), true, ErrorMessage = "A GL Code is required if there are no active breakdown items added, or there are less than 2, or if unit cost input is not permitted")]
	public string GeneralLedgerCode { get; set; }
	/// <summary>
	/// Flag specifying whether the charge item type is active.
	/// </summary>
	public bool IsActive { get; set; } = true;
	/// <summary>
	/// Child <see cref="ChargeItemTypeBreakdownDto"/>s of this type.
	/// </summary>
	public List<ChargeItemTypeBreakdownDto> Breakdowns { get; set; } = new List<ChargeItemTypeBreakdownDto>();

	/// <summary>
	/// Flag indicating whether the type has breakdowns.
	/// </summary>
	[JsonIgnore]
	public bool HasBreakdowns => Breakdowns is { Count: > 0 };

	/// <summary>
	/// Get the count of the active <see cref="Breakdowns"/> for the type.
	/// </summary>
	[JsonIgnore]
	public int ActiveBreakdownCount => HasBreakdowns ? Breakdowns.Count(x => x.IsActive) : 0;

	/// <summary>
	/// Flag specifying that a unit cost must be provided for the charge item of this type.
	/// The flag is true when there are breakdown items added to the charge item type but fewer active ones than the minimum count required (2),
	/// or if <see cref="IsUserAmountInputAllowed"/> is false so the user cannot enter a charge amount at time of charging.
	/// </summary>
	[JsonIgnore]
	public bool IsUnitCostRequired => HasBreakdowns && Breakdowns.Count(x => x.IsActive) < MinimumBreakdownCount || !IsUserAmountInputAllowed;

	/// <summary>
	/// Flag specifying that a general ledger code must be provided for the charge item.
	/// The flag is true when there are no <see cref="Breakdowns">breakdown items</see> added to the charge item type, or less than the minimum count of breakdown items required (2).
	/// </summary>
	[JsonIgnore]
	public bool IsGeneralLedgerRequired => !HasBreakdowns || ActiveBreakdownCount < MinimumBreakdownCount;

	/// <inheritdoc />
	[JsonIgnore]
	public int RecordId
	{
		// Alias over ChargeItemTypeId and marked JsonIgnore, so only the real key travels in
		// serialized payloads.
		get => ChargeItemTypeId;
		set => ChargeItemTypeId = value;
	}

	/// <summary>
	/// Adds a breakdown to the charge item type and recalculates the <see cref="UnitCost"/>.
	/// </summary>
	/// <remarks>
	/// Recalculating the unit cost will reset the <see cref="GeneralLedgerCode"/> and reset the <see cref="IsUserAmountInputAllowed"/> property to false if there are active breakdown item(s).
	/// </remarks>
	/// <param name="breakdown"><see cref="ChargeItemTypeBreakdownDto"/> to add.</param>
	public void AddBreakdown(ChargeItemTypeBreakdownDto breakdown)
	{
		// A null breakdown would be added to the list and then dereferenced in the IsActive and
		// UnitCost lambdas, so it is rejected up front.
		ArgumentNullException.ThrowIfNull(breakdown, nameof(breakdown));

		// Breakdowns has a public setter and may have been set to null by a caller or a
		// deserializer, so the list is recreated before adding.
		Breakdowns ??= new List<ChargeItemTypeBreakdownDto>();
		Breakdowns.Add(breakdown);
		RecalculateUnitCost();
	}

	/// <summary>
	/// Recalculates the unit cost for the charge item based on the unit costs of active breakdowns.
	/// </summary>
	/// <remarks>
	/// Recalculating the unit cost will reset the <see cref="GeneralLedgerCode"/> and the <see cref="IsUserAmountInputAllowed"/> property will be set to false if there are active breakdown item(s).
	/// </remarks>
	public void RecalculateUnitCost()
	{
		// Below two active breakdowns the stored UnitCost and GeneralLedgerCode are kept as entered.
		// This check counts only active breakdowns, as do IsUnitCostRequired and
		// IsGeneralLedgerRequired.
		if (Breakdowns?.Any() != true || ActiveBreakdownCount < MinimumBreakdownCount)
			return;

		// User amount input is switched off only when at least one breakdown is active; with all
		// of them inactive the flag keeps its value.
		if (ActiveBreakdownCount > 0)
		{
			IsUserAmountInputAllowed = false;
		}

		// Once the cost comes from the breakdowns, the type-level GL code is cleared, because each
		// breakdown carries its own code.
		GeneralLedgerCode = null;
		// Sum over decimal? skips null unit costs. For example, active breakdowns of 12.50, null
		// and 7.50 give 20.00, and inactive ones add nothing.
		UnitCost = Breakdowns.Where(b => b.IsActive)!.Sum(b => b.UnitCost);
		// A sum of zero or less, including the case where no breakdown is active, becomes null, so
		// the Range minimum of 0.01 is never breached by a computed value.
		if (UnitCost <= default(decimal))
		{
			UnitCost = null;
		}
	}
}
