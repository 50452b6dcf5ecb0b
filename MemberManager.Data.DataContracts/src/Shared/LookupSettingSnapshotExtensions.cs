/*
 * Works out the earliest end date a settings snapshot may be given, based on whether it is new and
 * when it starts.
 */
namespace MemberManager.Data.DataContracts.Shared;

public static class LookupSettingSnapshotExtensions
{
    public static DateTimeOffset? CalculateMinimumEffectiveEndDate(this ILookupSettingSnapshot? snapshot)
    {
        if (snapshot is null)
        {
            return null;
        }

        // A new snapshot with no start has no floor yet.
        if (snapshot.IsNewRecord && snapshot.EffectiveStartDate is null)
        {
            return null;
        }

        if (snapshot.IsNewRecord && snapshot.EffectiveStartDate is not null)
        {
            return snapshot.EffectiveStartDate.Value.Date;
        }

        // A saved snapshot may end no earlier than its start day if it has not started yet, and no
        // earlier than today once it has. A saved snapshot with no start gives null.
        if (snapshot.EffectiveStartDate is not null && snapshot.EffectiveStartDate > DateTimeOffset.Now)
        {
            return snapshot.EffectiveStartDate.Value.Date;
        }

        if (snapshot.EffectiveStartDate is not null && snapshot.EffectiveStartDate <= DateTimeOffset.Now)
        {
            return DateTimeOffset.Now.Date;
        }

        return null;
    }
}
