/*
 * Holds one person's most recent dispatch: the job request, company, worksite, position and trade
 * level, any termination details, and whether the person is working.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonMostRecentEmploymentListItem
{
    /// <summary>
    /// Nearly every member is nullable, so a person with no dispatch at all can still be shown as a
    /// row of empty values.
    /// </summary>
    public Guid? MostRecentJobRequestDispatchId { get; set; }

    public Guid? MostRecentJobRequestId { get; set; }
    public int? MostRecentJobRequestNumber { get; set; }

    public DateOnly? StartDate { get; set; }
    public DateTimeOffset? DispatchDate { get; set; }

    public Guid? PersonId { get; set; }

    /// <summary>
    /// These length limits take effect only when the object is validated, not when it is read from
    /// a query.
    /// </summary>
    [StringLength(40)]
    public string FirstName { get; set; }
    [StringLength(40)]
    public string LastName { get; set; }

    [StringLength(10)]
    public string RegistrationNumber { get; set; }

    public Guid? CompanyId { get; set; }
    [StringLength(100)]
    public string CompanyName { get; set; }

    public int? WorksiteId { get; set; }
    [StringLength(200)]
    public string WorksiteName { get; set; }
    [StringLength(5)]
    public string FieldOrShop { get; set; }

    public Guid? JobRequestPositionId { get; set; }
    public int? FieldPositionTypeId { get; set; }
    public int? ShopPositionTypeId { get; set; }
    [StringLength(200)]
    public string PositionName { get; set; }
    [StringLength(20)]
    public string TradeLevel { get; set; }

    public bool? IsNameHire { get; set; }
    public DateOnly? TerminationEffectiveDate { get; set; }
    public DateOnly? TerminationNoticeDate { get; set; }
    public int? TerminationReasonTypeId { get; set; }
    [StringLength(200)]
    public string TerminationReason { get; set; }
    [StringLength(200)]
    public string TerminatedBy { get; set; }
    [StringLength(4000)]
    public string TerminationComment { get; set; }
    /// <summary>
    /// This flag is nullable, so "unknown" stays separate from "not working".
    /// </summary>
    public bool? IsWorking { get; set; }
}
