/*
 * Gives lookup DTOs a list of dated settings snapshots and the queries that choose among them: the
 * snapshot in force now or on a given date, those overlapping a range, and the earliest start a
 * snapshot may take. Date lookups use SingleOrDefault, so two snapshots covering the same moment
 * throw. The issue properties catch that and report it as a flag instead. The
 * HasCurrentSnapshotAvailable and HasSnapshotAvailableForDate members check that flag before they
 * look anything up. The DateOnly and nullable overloads convert their input or return early, then
 * call the DateTimeOffset version.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Extensions;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// The constraint gives each snapshot the EffectiveStartDate, EffectiveEndDate, RecordId and
/// IsNewRecord members that the queries below rely on.
/// </summary>
public abstract class LookupDtoWithSettingSnapshotsBase<TSettingSnapshot>
    where TSettingSnapshot : class, ILookupSettingSnapshot<TSettingSnapshot>, new()
{
    [Display(Name = "Settings")]
    public List<TSettingSnapshot>? SettingSnapshots { get; set; }

    /// <summary>
    /// Takes the latest start among snapshots with no end date. The nullable Max gives null when
    /// every snapshot is closed.
    /// </summary>
    public virtual DateTimeOffset? MaxEffectiveStartDate => !HasSettingSnapshots
        ? null
        : this.SettingSnapshots!.Where(snapshot => !snapshot.EffectiveEndDate.HasValue).Max(snapshot => snapshot.EffectiveStartDate);

    /// <summary>
    /// Returns the day after the previous snapshot's end, passed through ToMidnight. It returns
    /// null when there are no snapshots or none come before.
    /// </summary>
    public virtual DateTimeOffset? MinimumEffectiveStartDateForSnapshot(int snapshotId = 0)
    {
        if (!HasSettingSnapshots)
        {
            return null;
        }

        if (snapshotId == 0)
        {
            // For a new snapshot (id 0), the closed snapshot with the highest RecordId sets the
            // floor. For example, closed snapshots 3 and 5, ending on the 10th and 20th, give the
            // 21st from snapshot 5.
            return this.SettingSnapshots!.Where(s => s.EffectiveEndDate.HasValue).MaxBy(s => s.RecordId)?.EffectiveEndDate!.Value.AddDays(1).ToMidnight();
        }

        // For an existing snapshot, the snapshot with the highest RecordId below it sets the
        // floor, so the first snapshot gets null.
        return this.SettingSnapshots!.Where(s => s.RecordId < snapshotId).MaxBy(s => s.RecordId)?.EffectiveEndDate!.Value.AddDays(1).ToMidnight();
    }

    /// <summary>
    /// False for a null or empty list. The other members check it before using the non-null
    /// assertions.
    /// </summary>
    public bool HasSettingSnapshots => this.SettingSnapshots is not null && this.SettingSnapshots.Any();

    /// <summary>
    /// A snapshot with no start is never counted as future, because comparing null gives false.
    /// </summary>
    public bool HasFutureSettings => this.HasSettingSnapshots &&
                                     this.SettingSnapshots!.Any(setting => setting.EffectiveStartDate > DateTimeOffset.Now);

    public virtual bool HasNewSettingSnapshotToSave => this.HasSettingSnapshots && this.SettingSnapshots!.Any(snapshot => snapshot.IsNewRecord);

    public bool HasCurrentSnapshotAvailable
    {
        get
        {
            // Checked first so that an exception from GetCurrentSettings is not raised to the
            // caller.
            if (this.HasSettingsSnapshotIssue)
            {
                return false;
            }

            return this.GetCurrentSettings() is not null;
        }
    }

    /// <summary>
    /// True whenever finding the current snapshot throws, for example when two snapshots both cover
    /// the present moment. Both catch blocks treat every exception the same way.
    /// </summary>
    public bool HasSettingsSnapshotIssue
    {
        get
        {
            Exception? exception = null;

            try
            {
                this.GetCurrentSettings();
            }
            catch (InvalidOperationException ioe)
            {
                exception = ioe;
            }
            catch (Exception e)
            {
                exception = e;
            }

            return exception is not null;
        }
    }

    public string? CurrentEffectiveDateRangeFormatted
    {
        get
        {
            if (!HasCurrentSnapshotAvailable)
            {
                return null;
            }

            var snapshot = this.GetCurrentSettings()!;

            // A missing start or end is shown as TBD. The month name follows the current culture.
            var startDateFormatted = snapshot.EffectiveStartDate.HasValue ? snapshot.EffectiveStartDate.Value.ToString("MMM d, yyyy") : "TBD";
            var endDateFormatted = snapshot.EffectiveEndDate.HasValue ? snapshot.EffectiveEndDate.Value.ToString("MMM d, yyyy") : "TBD";
            return $"{startDateFormatted} - {endDateFormatted}";
        }
    }

    public TSettingSnapshot? GetCurrentSettings()
    {
        if (!this.HasSettingSnapshots)
        {
            return null;
        }

        var now = DateTimeOffset.Now;
        // An open end counts as now. A snapshot with no start never matches, and two matches throw
        // InvalidOperationException.
        return this.SettingSnapshots!.SingleOrDefault(snapshot => snapshot.EffectiveStartDate <= DateTimeOffset.Now && (snapshot.EffectiveEndDate ?? now) >= now);
    }

    public bool HasSnapshotAvailableForDate(DateOnly date)
    {
        // Checks the issue for the present moment, not for the given date.
        if (HasSettingsSnapshotIssue)
        {
            return false;
        }

        return GetSettingsForDate(date) is not null;
    }
    
    public bool HasSnapshotAvailableForDate(DateOnly? date)
    {
        if (HasSettingsSnapshotIssue)
        {
            return false;
        }

        return GetSettingsForDate(date) is not null;
    }

    public bool HasSnapshotAvailableForDate(DateTimeOffset date)
    {
        if (HasSettingsSnapshotIssue)
        {
            return false;
        }

        return GetSettingsForDate(date) is not null;
    }

    /// <summary>
    /// Same as HasSettingsSnapshotIssue, but for the given moment instead of now.
    /// </summary>
    public bool HasSettingsSnapshotIssueForDate(DateTimeOffset date)
    {
        Exception? exception = null;

        try
        {
            GetSettingsForDate(date);
        }
        catch (InvalidOperationException ioe)
        {
            exception = ioe;
        }
        catch (Exception e)
        {
            exception = e;
        }

        return exception is not null;
    }

    public TSettingSnapshot? GetSettingsForDate(DateOnly? date)
    {
        if (!date.HasValue)
        {
            return null;
        }

        return this.GetSettingsForDate(date.Value);
    }

    public TSettingSnapshot? GetSettingsForDate(DateOnly date)
    {
        var dateOffset = date.ToDateTimeOffset();
        return this.GetSettingsForDate(dateOffset);
    }

    public TSettingSnapshot? GetSettingsForDate(DateTimeOffset? date)
    {
        if (!date.HasValue)
        {
            return null;
        }

        return this.GetSettingsForDate(date.Value);
    }

    public TSettingSnapshot? GetSettingsForDate(DateTimeOffset date)
    {
        if (this.SettingSnapshots is null || !this.SettingSnapshots.Any())
        {
            return null;
        }

        // An open end counts as DateTimeOffset.MaxValue, so an open snapshot matches every date
        // from its start onward.
        return this.SettingSnapshots.SingleOrDefault(snapshot => snapshot.EffectiveStartDate!.Value <= date && (snapshot.EffectiveEndDate ?? DateTimeOffset.MaxValue) >= date);
    }

    public List<TSettingSnapshot> GetSettingsForDateRange(DateOnly? startDate, DateOnly? endDate)
    {
        var startDateOffset = startDate.ToDateTimeOffset();
        var endDateOffset = endDate.ToDateTimeOffset();

        return this.GetSettingsForDateRange(startDateOffset, endDateOffset);
    }

    public List<TSettingSnapshot> GetSettingsForDateRange(DateTimeOffset? startDate, DateTimeOffset? endDate)
    {
        if (this.SettingSnapshots is null || !this.SettingSnapshots.Any())
        {
            return [];
        }
        
        // Matches any snapshot that overlaps the range. For example, a range from day 10 to day 20
        // matches a snapshot running from day 1 to day 12 and an open one starting on day 18. A
        // null endDate matches nothing, and a null startDate leaves only open snapshots, because
        // comparisons with null are false.
        return this.SettingSnapshots.Where(s => s.EffectiveStartDate <= endDate
                                                && (s.EffectiveEndDate >= startDate || s.EffectiveEndDate is null))
                                                .ToList();
    }
}
