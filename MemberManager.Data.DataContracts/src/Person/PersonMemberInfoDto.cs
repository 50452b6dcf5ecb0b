/*
 * Gathers one person's membership view: status flags, enrollment, names, contact details, MEP
 * fields, work division, current dispatch, out-of-work registry position, RSAP details and trade.
 * Most values are plain settable properties. FullName, FormattedName,
 * FormattedPositionOnOutOfWorkRegistry and Phone are computed on read from the others, so they
 * follow changes to the name, registry and phone fields at once. The MEP number and email are
 * required by validation only while IsMepActive is true.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Person;

public class PersonMemberInfoDto: IPersonBusinessCard
{
    public Guid PersonId { get; set; }
    public int? WqrPersonId { get; set; }

    public int? MemberTypeId { get; set; }
    public string MemberType { get; set; }

    public int? MemberStatusTypeId { get; set; }
    public string MemberStatusType { get; set; }

    public bool IsDeceased { get; set; }

    public bool IsWithdrawn { get; set; }
    public bool IsSick { get; set; }
    public bool IsTreatedLikePermit { get; set; }
    [StringLength(200)]
    public string EnrollmentType { get; set; }

    public DateOnly? EnrollmentDate { get; set; }

    public bool IsContinuingPreviousYearsOfService { get; set; }

    public int? YearsOfService { get; set; }

    public string RegistrationNumber { get; set; }

    public string ApprenticeNumber { get; set; }

    /// <summary>
    /// This is a stored value, separate from the computed FullName, so the two can differ if the
    /// name parts change after loading.
    /// </summary>
    public string FirstAndLastName { get; set; }

    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string MiddleName { get; set; }
    public string PreferredName { get; set; }

    public DateOnly? BirthDate { get; set; }
    public short? Age { get; set; }

    public DateOnly? EligibleForRetirementDate { get; set; }

    public PhoneNumberDto PrimaryPhoneNumber { get; set; }

    public string EmailAddress { get; set; }

    public string ProfilePhotoResourceId { get; set; }

    public bool IsMepActive { get; set; }

    /// <summary>
    /// When MEP is inactive these fields may be empty, but the length and email-format rules below
    /// still apply to anything entered.
    /// </summary>
    [RequiredIf(nameof(IsMepActive), true, ErrorMessage = "MEP # is required when MEP is active")]
    [StringLength(20)]
    public string MepNumber { get; set; }

    /// <summary>
    /// The email is checked for format only when a value is present. Its presence is decided by
    /// RequiredIf.
    /// </summary>
    [EmailAddress]
    [StringLength(256)]
    [RequiredIf(nameof(IsMepActive), true, ErrorMessage = "MEP Email Address is required when MEP is active")]
    public string MepEmailAddress { get; set; }

    [StringLength(8000)]
    public string AlsoMemberOfLodgeNumber { get; set; }

    public bool IsQualityControlPersonnel { get; set; }

    public string InitialWorkDivision { get; set; }
    public string CurrentWorkDivision { get; set; }

    public string SickList { get; set; }
    public bool IsWorking { get; set; }
    public Guid? MostRecentJobRequestId { get; set; }
    public int? MostRecentJobRequestNumber { get; set; }
    public Guid? MostRecentJobRequestDispatchId { get; set; }
    public int? OutOfWorkRegistryId { get; set; }
    public string OutOfWorkRegistryName { get; set; }
    public DateTimeOffset? RegistrationDate { get; set; }
    public int? PositionOnOutOfWorkRegistry { get; set; }
    public int? TotalNumberOnOutOfWorkRegistry { get; set; }
    /// <summary>
    /// A middle name that is null or whitespace only is skipped. A null FirstName leaves a leading
    /// space here, which FormattedName trims.
    /// </summary>
    public string FullName => string.IsNullOrWhiteSpace(MiddleName) ? $"{FirstName} {LastName}" : $"{FirstName} {MiddleName} {LastName}";
    /// <summary>
    /// With preferred name P, first name F and last name L, this gives "\"P\"  F L", with two
    /// spaces after the closing quote. Trim only removes outer whitespace, so that inner double
    /// space stays.
    /// </summary>
    public string FormattedName => string.IsNullOrWhiteSpace(PreferredName) ? FullName.Trim() : ($"\"{PreferredName}\"  {FullName}").Trim();

    public int? RsapProgramId { get; set; }
    public string RsapStatus { get; set; }

    public bool IsInCaseManagement { get; set; }
    public bool IsVoluntary { get; set; }
    public bool? IsAtTradeSchool { get; set; }

    public int? PrimaryTradeClassificationTypeId { get; set; }
    public string PrimaryTradeClassificationName { get; set; }

    public bool? IsMultiTicketed { get; set; }

    public bool? MemberOutOnTravelCard { get; set; }

    public Guid? AssociatedRegistrantId { get; set; }

    public string AzureDirectoryObjectId { get; set; }

    /// <summary>
    /// The result is null when no position is known. Position 3 of 40 gives "3 / 40". If the total
    /// is null, the result ends in "/ " with nothing after it.
    /// </summary>
    public string FormattedPositionOnOutOfWorkRegistry => PositionOnOutOfWorkRegistry.HasValue ? $"{PositionOnOutOfWorkRegistry} / {TotalNumberOnOutOfWorkRegistry}" : null;

    public bool? HasEligibleOutOfWorkListsToSign { get; set; }

    public string LastPostInBy { get; set; }

    public DateTimeOffset? LastPostInTime { get; set; }

    /// <summary>
    /// Returns the same reference as PrimaryPhoneNumber, so both always point to the same phone.
    /// </summary>
    public PhoneNumberDto Phone => PrimaryPhoneNumber;
}
