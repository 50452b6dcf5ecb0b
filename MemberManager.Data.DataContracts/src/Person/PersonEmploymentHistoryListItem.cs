/*
 * Holds one row of a person's employment history: a dispatch joined with its company, worksite,
 * contacts, job request, position and termination details, plus audit fields. Two computed
 * properties, NumberOfDaysWorked and CanBeDeleted, are worked out again from the local clock on
 * every read, so their values change over time for the same stored data.
 */
using Newtonsoft.Json;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Person;

public class PersonEmploymentHistoryListItem
{
    public Guid RecordId { get; set; }

    public DateTimeOffset DispatchDate { get; set; }

    public string DispatchedBy { get; set; }

    public Guid? CompanyId { get; set; }

    public int? EmployerCode { get; set; }

    public string CompanyName { get; set; }

    public int? WorksiteId { get; set; }
    public string WorksiteName { get; set; }

    public string FieldOrShop { get; set; }

    public Guid? OrderedByEmployerContactId { get; set; }
    public string OrderedByFirstName { get; set; }

    public string OrderedByLastName { get; set; }

    public string OrderedByEmailAddress { get; set; }

    public PhoneNumberDto OrderedByPhoneNumber { get; set; }

    public Guid? SiteContactEmployerContactId { get; set; }
    public string SiteContactFirstName { get; set; }

    public string SiteContactLastName { get; set; }

    public string SiteContactEmailAddress { get; set; }

    public PhoneNumberDto SiteContactPhoneNumber { get; set; }

    public int? DispatchedAsMemberTypeId { get; set; }
    public string DispatchedAsMemberType { get; set; }

    public int? DispatchedAsMemberStatusTypeId { get; set; }

    public string DispatchedAsMemberStatusType { get; set; }

    public int? OutOfWorkRegistryId { get; set; }
    public string OutOfWorkRegistryName { get; set; }

    public Guid? JobRequestId { get; set; }

    public int? JobRequestNumber { get; set; }

    public DateOnly? StartDate { get; set; }

    public decimal? StartingRate { get; set; }

    public Guid? JobRequestPositionId { get; set; }
    public int? FieldPositionTypeId { get; set; }
    public int? ShopPositionTypeId { get; set; }
    public string PositionName { get; set; }

    public Guid? PersonId { get; set; }

    public string FirstName { get; set; }
    public string PreferredName { get; set; }

    public string MiddleName { get; set; }

    public string LastName { get; set; }

    public string RegistrationNumber { get; set; }

    public bool? IsNameHire { get; set; }

    public bool? IsTestingRequired { get; set; }

    public string TerminatedBy { get; set; }

    public DateOnly? TerminationNoticeDate { get; set; }

    public DateOnly? TerminationEffectiveDate { get; set; }

    public string JobTerminationReason { get; set; }
    public string JobDispatchTerminationComment { get; set; }
    public DateTimeOffset CreatedOn { get; set; }

    public DateTimeOffset? UpdatedOn { get; set; }

    public string CreatedBy { get; set; }

    public string UpdatedBy { get; set; }

    public bool IsGateHire { get; set; }
    /// <summary>
    /// Newtonsoft.Json skips this value because it is derived, not stored. It counts whole calendar
    /// days from StartDate to TerminationEffectiveDate, or to today while no termination date is
    /// set.
    /// </summary>
    [JsonIgnore]
    public int NumberOfDaysWorked
    {
        get
        {
            // DateTime.Now is the local clock, so "today" depends on the time zone of the machine
            // running this.
            var today = DateOnly.FromDateTime(DateTime.Now);
            // A missing start date, or one after the end date, returns 0 rather than a negative
            // count.
            if (StartDate == null || StartDate > TerminationEffectiveDate.GetValueOrDefault(today))
            {
                return 0;
            }
            // Both dates are set to midnight, so the TimeSpan holds whole days and Days is exact.
            // The end day is not counted. A start and end on the same day gives 0. A start three
            // days before today with no termination date gives 3.
            DateOnly effectiveDate = TerminationEffectiveDate.GetValueOrDefault(today);
            DateTime startDateTime = StartDate.Value.ToDateTime(TimeOnly.MinValue);
            DateTime effectiveDateTime = effectiveDate.ToDateTime(TimeOnly.MinValue);
            return effectiveDateTime.Subtract(startDateTime).Days;
        }
    }

    /// <summary>
    /// Determine whether a person employment record can be deleted by checking if it was created
    /// within the last 15 minutes.
    /// </summary>
    [JsonIgnore]
    public bool CanBeDeleted
    {
        get
        {
            // DateTimeOffset comparisons use the UTC instant, so a CreatedOn stored with a
            // different offset still compares correctly. The test is strict: a record created 14
            // minutes ago gives true, and one created exactly 15 minutes ago gives false.
            var tolerance = DateTimeOffset.Now.AddMinutes(-15);
            return CreatedOn > tolerance;
        }
    }
}
