/*
 * Describes one currently dispatched worker at a worksite: contact data, membership, position, and
 * dispatch details. Each row also carries worksite-level counts and ratios. The three Formatted
 * properties turn those counts and ratios into text of the form count/total (percent%). Both
 * System.Text.Json and Newtonsoft skip them, so they are computed on read and never serialized.
 */
using System;
using MemberManager.Common;
using MemberManager.Common.Extensions;

namespace MemberManager.Data.DataContracts.Dispatch;

public class CurrentWorkersWithWorksiteRatiosListItem : PersonWithFullNameBase, IBusinessCard
{
    public Guid PersonId { get; set; }

    public PhoneNumberDto Phone { get; set; }

    public string EmailAddress { get; set; }

    public string RegistrationNumber { get; set; }

    public int? MemberTypeId { get; set; }

    public string MemberType { get; set; }

    public int? MemberStatusTypeId { get; set; }

    public string MemberStatusType { get; set; }

    public Guid EmployerId { get; set; }

    public string EmployerName { get; set; }

    public int WorksiteId { get; set; }

    public string WorksiteName { get; set; }

    public string FieldOrShop { get; set; }

    public Guid JobRequestId { get; set; }

    public int JobRequestNumber { get; set; }

    public int? FieldPositionId { get; set; }

    public int? ShopPositionId { get; set; }

    public string PositionName { get; set; }

    public bool IsNameHire { get; set; }

    public DateTimeOffset DispatchDate { get; set; }

    public DateOnly StartDate { get; set; }

    public bool IsSupervisionRole { get; set; }

    public bool IsTransferred { get; set; }

    public bool IsJobSteward { get; set; }

    public Guid JobRequestDispatchId { get; set; }

    public string TradeLevel { get; set; }

    public bool IsApprentice { get; set; }

    /// <summary>
    /// These counts and ratios arrive already set. Nothing here derives a ratio from its counts, so
    /// callers must set both.
    /// </summary>
    public int TotalNameHiresLessSupervisors { get; set; }

    public int TotalApprenticesLessSupervisors { get; set; }

    public int TotalWorkersLessSupervisors { get; set; }

    /// <summary>
    /// Ratios are stored as fractions, and the formatters multiply them by 100 for display.
    /// </summary>
    public decimal NameHireRatio { get; set; }

    public decimal ApprenticeRatio { get; set; }

    public int TotalTransfers { get; set; }

    public int TotalWorkers { get; set; }

    public decimal Transfers { get; set; }

    [System.Text.Json.Serialization.JsonIgnore]
    [Newtonsoft.Json.JsonIgnore]
    public string FormattedNameHireRatio => $"{TotalNameHiresLessSupervisors}/{TotalWorkersLessSupervisors} ({(NameHireRatio * 100).ToTwoDecimalPlaces()}%)";

    [System.Text.Json.Serialization.JsonIgnore]
    [Newtonsoft.Json.JsonIgnore]
    public string FormattedApprenticeRatio => $"{TotalApprenticesLessSupervisors}/{TotalWorkersLessSupervisors} ({(ApprenticeRatio * 100).ToTwoDecimalPlaces()}%)";

    [System.Text.Json.Serialization.JsonIgnore]
    [Newtonsoft.Json.JsonIgnore]
    public string FormattedTransferRatio => $"{TotalTransfers}/{TotalWorkers} ({(Transfers * 100).ToTwoDecimalPlaces()}%)";
}
