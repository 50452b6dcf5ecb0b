using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;

using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// DTO object for dues rates. Maps to data <see cref="DuesRate"/> entity object.
/// </summary>
public class DuesRateDto : AuditInformationDtoBase, ILookupDto
{
	/// <summary>
	/// Primary key
	/// </summary>
	public int DuesRateId { get; set; }
	/// <summary>
	/// The type of dues rate: QCC, Apprentice, Journey Person or Per Capita (International).
	/// </summary>
	[Display(Name = "Dues Type")]
	[AllowedValues("Apprentice", "Journeyperson", "Per Capita (International)", "QCC")]
	[Required(AllowEmptyStrings = false)]
	[StringLength(50)]
	public string DuesType { get; set; }
	/// <summary>
	/// Indicates whether the Dues rate is for field work or shop.
	/// Indicating shop is also used to represent lodge work where hours are invoiced by the lodge to employers.
	/// </summary>
	[Display(Name = "Field / Shop")]
	[AllowedValues("Field", "Shop")]
	[Required(AllowEmptyStrings = false)]
	[StringLength(5)]
	public string FieldOrShop { get; set; }
	/// <summary>
	/// Rate value amount (in dollars, up to 2 decimal places).
	/// </summary>
	public decimal? Rate { get; set; }
	/// <summary>
	/// Date when the rate only effective (start date).
	/// Cannot be in the future since the rates are looked up for entered hours.
	/// </summary>
	[Required, Display(Name = "Effective Start Date")]
	public DateOnly? EffectiveStartDate { get; set; }
	/// <summary>
	/// Date when the rate is no longer effective (end date). Only needed if the next rate is not available yet.
	/// Will not be used when there is another rate assigned with a start date.
	/// </summary>
	[DateTimeLaterThanOtherDateTime(nameof(EffectiveStartDate)), Display(Name = "Effective End Date")]
	public DateOnly? EffectiveEndDate { get; set; }
	/// <summary>
	/// Indicates whether the dues rate is active.
	/// </summary>
	public bool IsActive { get; set; }
	/// <inheritdoc />
	[JsonIgnore]
	public int RecordId
	{
		// Alias over DuesRateId and JsonIgnore'd. DuesType and FieldOrShop accept only the exact
		// strings in their AllowedValues lists, and EffectiveEndDate must be strictly later than
		// the start, unlike the snapshot DTOs, which allow an equal end.
		get => DuesRateId;
		set => DuesRateId = value;
	}
}
