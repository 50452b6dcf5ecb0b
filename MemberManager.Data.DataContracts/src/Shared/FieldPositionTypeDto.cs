using System.ComponentModel.DataAnnotations;


using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// Dto representation of an <see cref="FieldPositionType"/>.
/// </summary>
public class FieldPositionTypeDto : LookupDtoWithSettingSnapshotsBase<FieldPositionTypeSettingsSnapshotDto>, IJobRequestPositionTypeDto
{
	#region properties

	/// <summary>
	/// Primary key
	/// </summary>
	public int FieldPositionTypeId { get; set; }
	/// <summary>
	/// Display name of the position type.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[StringLength(200)]
	[Display(Name = "Position Name")]
	public string PositionName { get; set; }
	/// <summary>
	/// A value representing the trade level on the Electrical Classifications Chart.
	/// </summary>
	[Display(Name = "Trade Level")]
	[Required(AllowEmptyStrings = false)]
	[StringLength(20)]
	public string TradeLevel { get; set; }
	/// <summary>
	/// A concise position id or code.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[Display(Name = "Position Short Name")]
	[StringLength(20)]
	public string PositionShortName { get; set; }
	/// <summary>
	/// Foreign key for type.
	/// </summary>
	public int? TradeClassificationTypeId { get; set; }
	/// <summary>
	/// The name of the trade classification.
	/// </summary>
	public string TradeClassificationName { get; set; }
	/// <summary>
	/// Flag indicating whether the member must test for a position.
	/// When false, the member can just self declare for a position that this applies to.
	/// </summary>
	public bool IsTestingRequired { get; set; }
	/// <summary>
	/// Flag indicating whether the member can request work for this position through the name hire method.
	/// Some positions are not permitted to be name hire positions.
	/// </summary>
	public bool IsPermittedToUseNameHires { get; set; }
	/// <summary>
	/// Flag indicating whether this position is a supervision role.
	/// </summary>
	public bool IsSupervisionRole { get; set; }
	/// <summary>
	/// Flag indicating whether an employer can specify that a job request needs this position.
	/// </summary>
	public bool IsEmployerSelectable { get; set; }
	/// <summary>
	/// Skill level rank assigned by the program where higher values (1 is the highest) represent trade positions with
	/// more expertise, certification, or formal qualifications, and/or with more responsibility, to help create a hiring pool.
	/// </summary>
	public int? SkillRank { get; set; }
	/// <summary>
	/// Indicates whether the position type is active.
	/// </summary>
	public bool IsActive { get; set; }
	/// <inheritdoc />
	public override DateTimeOffset? MaxEffectiveStartDate
	{
		// The next snapshot may start only where every existing one has ended, so the latest end
		// date is returned when all of them are closed.
		get
		{
			// With no snapshots there is no constraint, so null is returned.
			if (HasSettingSnapshots)
			{
				// If any snapshot is still open-ended, the base rule applies instead. For example,
				// snapshots ending on the 10th and the 20th give the 20th, but if either had no
				// end date the base value would be returned.
				return SettingSnapshots.All(ss => ss.EffectiveEndDate.HasValue) ? SettingSnapshots.Max(ss => ss.EffectiveEndDate.GetValueOrDefault()) : base.MaxEffectiveStartDate;
			}

			return default(DateTimeOffset?);
		}
	}
	#endregion
}
