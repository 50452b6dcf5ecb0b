/*
 * Read model for one open job shown on the member portal: job request ids and number, company and
 * worksite, timing, schedule, conditions and comments, each with a StringLength cap.
 * ManpowerRequirements lists the positions to fill with their head counts, and NameHires holds
 * plain strings. Both lists start empty, so a new item can be read without null checks unless a
 * caller sets them to null.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace MemberManager.Data.DataContracts.Web;

public class MemberPortalAvailableJobListItem
{
    public Guid JobRequestId { get; set; }
    public int JobRequestNumber { get; set; }
    public Guid CompanyId { get; set; }

    [StringLength(100)] public string CompanyName { get; set; }
    public int WorksiteId { get; set; }

    [StringLength(200)] public string WorksiteName { get; set; }
    public DateOnly? StartDate { get; set; }

    [StringLength(4000)] public string StartTime { get; set; }

    [StringLength(10)] public string Shift { get; set; }

    [StringLength(50)] public string WorkType { get; set; }

    [StringLength(200)] public string Schedule { get; set; }
    public DateTime? EstimatedEndDate { get; set; }

    [StringLength(200)] public string OpenTo { get; set; }

    [StringLength(200)] public string Accommodation { get; set; }

    [StringLength(400)] public string DrugAndAlcoholTestingInformation { get; set; }
    [StringLength(1000)] public string Comments { get; set; }
    [StringLength(1000)] public string WeldTestInfo { get; set; }


    public List<MemberPortalAvailableJobListItemPositionDescriptor> ManpowerRequirements { get; set; } = new();
    public List<string> NameHires { get; set; } = new();
}

public class MemberPortalAvailableJobListItemPositionDescriptor
{
    public string PositionName { get; set; }
    public int? FieldPositionTypeId { get; set; }
    public int? ShopPositionTypeId { get; set; }
    public int NumberRequired { get; set; }

    /// <summary>
    /// Builds the display text from name and count, so PositionName "Welder" with NumberRequired 3
    /// gives "Welder (3)".
    /// </summary>
    [JsonIgnore] // For System.Text.Json-based serializers (e.g., in ASP.NET Core APIs)
    [Newtonsoft.Json.JsonIgnore] // For Newtonsoft.Json-based serializers
    public string FormattedDescription => $@"{PositionName} ({NumberRequired})";
}
