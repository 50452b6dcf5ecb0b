/*
 * Describes a person who can be recalled to a job request, with their position and how their
 * previous job request ended.
 */
using System;

namespace MemberManager.Data.DataContracts.Dispatch;

public class JobRequestAvailableRecallListItem
{
    public Guid PersonId { get; set; }

    public DateOnly? PreviousJobRequestTerminationNoticeDate { get; set; }

    public DateOnly? PreviousJobRequestTerminationEffectiveDate { get; set; }

    public int? FieldPositionTypeId { get; set; }

    public int? ShopPositionTypeId { get; set; }

    public string PositionName { get; set; }

    public int? PreviousJobRequestJobTerminationReasonTypeId { get; set; }

    public string PreviousJobRequestJobTerminationReasonTypeName { get; set; }

    public string FirstName { get; set; }

    public string LastName { get; set; }

    /// <summary>
    /// Trim removes the stray space when a name part is missing. For example, FirstName set and
    /// LastName null gives just the first name with no trailing space.
    /// </summary>
    public string FullName => $"{FirstName} {LastName}".Trim();

    public string RegistrationNumber { get; set; }

    public bool IsNameHire { get; set; }
}
