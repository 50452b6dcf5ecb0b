/*
 * Holds one person's standing on an out-of-work list as plain settable values. One computed
 * property joins the position and the total into a single display string.
 */
namespace MemberManager.Data.DataContracts.Person;

public class MemberPortalPersonOutOfWorkListStatusModel
{
    public Guid PersonId { get; set; }

    public bool IsWorking { get; set; }

    public bool IsRegisteredOnOutOfWorkList { get; set; }

    public string? OutOfWorkRegistryName { get; set; }

    public int? PositionOnOutOfWorkRegistry { get; set; }

    public int? TotalNumberOnOutOfWorkRegistry { get; set; }

    public DateTimeOffset? RegistrationDate { get; set; }

    public DateTimeOffset? LastPostInTime { get; set; }

    public string? LastPostInBy { get; set; }

    public bool HasAnyEligibleOutOfWorkListsToSign { get; set; }

    public string? FormattedPositionOnRegistry
    {
        get
        {
            // Both numbers are needed, and if either is null the result is null; otherwise
            // position 3 of 12 gives "3 / 12".
            if (PositionOnOutOfWorkRegistry == null || TotalNumberOnOutOfWorkRegistry == null)
                return null;
            else
                return $"{PositionOnOutOfWorkRegistry} / {TotalNumberOnOutOfWorkRegistry}";
        }
    }
}
