using System;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// An interface for lookup setting snapshots
/// </summary>
public interface ILookupSettingSnapshot
{
	/// <summary>
	/// An optional effective start date for the setting, indicating when the setting becomes active
	/// </summary>
	DateTimeOffset? EffectiveStartDate { get; set; }
	
	/// <summary>
	/// An optional effective end date for the setting, indicating when the setting expires
	/// </summary>
	DateTimeOffset? EffectiveEndDate { get; set; }

	/// <summary>
	/// A value indicating the record is new
	/// </summary>
	bool IsNewRecord { get; }

	/// <summary>
	/// A value indicating the record Id for the setting type
	/// </summary>
	int RecordId { get; }
}

/// <summary>
/// An interface for lookup setting snapshots
/// </summary>
/// <typeparam name="TSettingSnapshot">The current setting snapshot type</typeparam>
public interface ILookupSettingSnapshot<out TSettingSnapshot> : ILookupSettingSnapshot
	where TSettingSnapshot : class, new()
{
	/// <summary>
	/// A method for cloning an existing setting record
	/// </summary>
	/// <returns>A clone of the existing setting record with no reference to the original</returns>
	TSettingSnapshot Clone();
}
