/*
 * Extension methods that turn a nullable key into a display value (a description, name, city,
 * flag, snapshot or amount) by searching a lookup collection passed as the receiver. Every method
 * that takes a key returns null, or false for the bool methods, as soon as the key has no value,
 * without touching the collection. Otherwise it matches with SingleOrDefault, so no match gives
 * null or false and two items sharing a key throw InvalidOperationException. No state is shared
 * between methods; a few build on others, such as the excuse-type overload and the remittance
 * check, and none depend on call order.
 */
using MemberManager.Data.DataContracts.Accounting;
using MemberManager.Data.DataContracts.CMS;
using MemberManager.Data.DataContracts.Company;
using MemberManager.Data.DataContracts.Shared;

namespace MemberManager.Blazor.Shared.Extensions;

public static class LookupsExtensions
{
    /// <summary>
    /// Returns the Description of the status type whose id equals the key, or null when the key is
    /// null or no item matches.
    /// </summary>
    public static string? GetMemberStatusTypeDescription(
        this IEnumerable<MemberStatusTypeDto> memberStatusTypes, int? memberStatusTypeId)
    {
        // This early return avoids scanning the list. It also keeps a null key from being compared
        // against every item, where int-to-null equality would be false anyway.
        if (!memberStatusTypeId.HasValue)
        {
            return null;
        }

        // The comparison is lifted int? equality. With ids 1 and 2 in the list, key 2 yields item
        // 2's Description and key 3 yields null. A list holding two items with id 2 makes
        // SingleOrDefault throw rather than pick one.
        return memberStatusTypes
            .SingleOrDefault(mst => mst.MemberStatusTypeId == memberStatusTypeId)?
            .Description;
    }

    public static string? GetMemberTypeDescription(
        this IEnumerable<MemberTypeDto> memberTypes, int? memberTypeId)
    {
        if (!memberTypeId.HasValue)
        {
            return null;
        }

        return memberTypes
            .SingleOrDefault(mt => mt.MemberTypeId == memberTypeId)?
            .Description;
    }

    /// <summary>
    /// This receiver is nullable. The ?. on the collection makes a null list produce null instead
    /// of the ArgumentNullException that LINQ raises for a null source.
    /// </summary>
    public static string? GetRequestStatusDescription(
        this IEnumerable<JobRequestStatusTypeDto>? requestStatusTypes, int? requestStatusTypeId)
    {
        if (!requestStatusTypeId.HasValue)
        {
            return null;
        }

        // The first ?. guards a null collection and the second guards a missing match; both cases
        // end in null.
        return requestStatusTypes?
            .SingleOrDefault(rs => rs.JobRequestStatusTypeId == requestStatusTypeId)?
            .Description;
    }

    public static string? GetRequestTypeDescription(
        this IEnumerable<JobRequestTypeDto>? requestTypes, int? requestTypeId)
    {
        if (!requestTypeId.HasValue)
        {
            return null;
        }

        return requestTypes?
            .SingleOrDefault(rt => rt.JobRequestTypeId == requestTypeId)?
            .Description;
    }

    /// <summary>
    /// The receiver here is not nullable, so passing a null list with a non-null key throws from
    /// SingleOrDefault rather than returning null.
    /// </summary>
    public static string? GetLabourAgreementDescription(
        this IEnumerable<LabourAgreementDto> labourAgreements, int? labourAgreementId)
    {
        if (!labourAgreementId.HasValue)
        {
            return null;
        }

        return labourAgreements
            .SingleOrDefault(la => la.LabourAgreementId == labourAgreementId)?
            .Description;
    }

    /// <summary>
    /// Finds the settings snapshot with the given id by first finding the one labour agreement
    /// whose SettingSnapshots contain it, then picking that snapshot from the agreement. It returns
    /// null for a null key, a null collection or an id found under no agreement.
    /// </summary>
    public static LabourAgreementSettingsSnapshotDto? GetLabourAgreementSettingSnapshot(
        this IEnumerable<LabourAgreementDto>? labourAgreements, int? labourAgreementSettingsSnapshotId)
    {
        if (!labourAgreementSettingsSnapshotId.HasValue)
        {
            return null;
        }

        // If the same snapshot id appears under two agreements, SingleOrDefault throws here,
        // because both agreements satisfy the Any predicate.
        var parent = labourAgreements?
            .SingleOrDefault(la => la
                .SettingSnapshots.Any(las => las.LabourAgreementSettingsSnapshotId == labourAgreementSettingsSnapshotId));

        if (parent is null)
        {
            return null;
        }

        // Single is used here because the Any check above guarantees at least one match in this
        // agreement. It still throws if the agreement lists the snapshot id twice.
        return parent.SettingSnapshots
            .Single(ss => ss.LabourAgreementSettingsSnapshotId == labourAgreementSettingsSnapshotId);
    }

    /// <summary>
    /// Matches the agreement the same way as GetLabourAgreementSettingSnapshot, but returns the
    /// owning agreement's Description instead of the snapshot. Here the collection must not be
    /// null.
    /// </summary>
    public static string? GetLabourAgreementDescriptionFromSettingsSnapshotId(
        this IEnumerable<LabourAgreementDto> labourAgreements, int? labourAgreementSettingsSnapshotId)
    {
        if (!labourAgreementSettingsSnapshotId.HasValue)
        {
            return null;
        }

        // Only the parent agreement is resolved; the snapshot itself is never read, so duplicate
        // snapshot ids inside one agreement do not throw here.
        return labourAgreements
            .SingleOrDefault(la => la
                .SettingSnapshots.Any(las => las.LabourAgreementSettingsSnapshotId == labourAgreementSettingsSnapshotId))?
            .Description;
    }

    /// <summary>
    /// Returns JobRequestJobTypeName rather than a Description property, despite the method name.
    /// </summary>
    public static string? GetRequestJobTypeDescription(
        this IEnumerable<JobRequestJobTypeDto> jobTypes, int? jobTypeId)
    {
        if (!jobTypeId.HasValue)
        {
            return null;
        }

        return jobTypes
            .SingleOrDefault(jt => jt.JobRequestJobTypeId == jobTypeId)?
            .JobRequestJobTypeName;
    }

    public static string? GetRequestLivingSupportTypeDescription(
        this IEnumerable<JobRequestLivingSupportTypeDto> livingSupportTypes, int? livingSupportTypeId)
    {
        if (!livingSupportTypeId.HasValue)
        {
            return null;
        }

        return livingSupportTypes
            .SingleOrDefault(lst => lst.JobRequestLivingSupportTypeId == livingSupportTypeId)?
            .Description;
    }

    /// <summary>
    /// Matches on JobRequestCampId and returns Description. GetCampName further down does the same
    /// lookup and returns the same value.
    /// </summary>
    public static string? GetJobRequestCampName(
        this IEnumerable<JobRequestCampDto> camps, int? campId)
    {
        if (!campId.HasValue)
        {
            return null;
        }

        return camps
            .SingleOrDefault(c => c.JobRequestCampId == campId)?
            .Description;
    }

    /// <summary>
    /// Returns AreaOrLocationName of the matching allowance type.
    /// </summary>
    public static string? GetLivingOnsiteAllowanceTypeAreaName(
        this IEnumerable<LivingOnsiteAllowanceTypeDto> livingOnsiteAllowanceTypes, int? livingOnsiteAllowanceTypeId)
    {
        if (!livingOnsiteAllowanceTypeId.HasValue)
        {
            return null;
        }

        return livingOnsiteAllowanceTypes
            .SingleOrDefault(loa => loa.LivingOnsiteAllowanceTypeId == livingOnsiteAllowanceTypeId)?
            .AreaOrLocationName;
    }

    /// <summary>
    /// Returns the AllowanceAmount from the allowance type's settings for the given date. It gives
    /// null when the key or date is null, when no type matches, when the type reports no snapshot
    /// for that date, or when GetSettingsForDate returns null.
    /// </summary>
    public static decimal? GetLivingOnsiteAllowanceAmountForDate(
        this IEnumerable<LivingOnsiteAllowanceTypeDto> livingOnsiteAllowanceTypes, int? livingOnsiteAllowanceTypeId,
        DateTimeOffset? date)
    {
        // Both inputs are required; a missing date short-circuits before the collection is
        // searched.
        if (!livingOnsiteAllowanceTypeId.HasValue || !date.HasValue)
        {
            return null;
        }

        var livingOnsiteAllowanceType = livingOnsiteAllowanceTypes
            .SingleOrDefault(loa => loa.LivingOnsiteAllowanceTypeId == livingOnsiteAllowanceTypeId);

        // The comparison with == true turns the null produced by an unmatched type into false.
        // This means GetSettingsForDate is only called on a found type that reports a snapshot for
        // the date.
        return livingOnsiteAllowanceType?
            .HasSnapshotAvailableForDate(date.Value) == true
            ? livingOnsiteAllowanceType.GetSettingsForDate(date.Value)?.AllowanceAmount
            : null;
    }

    public static string? GetWeldTicketTypeName(
        this IEnumerable<WeldTicketTypeDto> weldTicketTypes, int? weldTicketTypeId)
    {
        if (!weldTicketTypeId.HasValue)
        {
            return null;
        }

        return weldTicketTypes
            .SingleOrDefault(wt => wt.WeldTicketTypeId == weldTicketTypeId)?
            .Description;
    }

    public static string? GetWeldTestTypeName(
        this IEnumerable<WeldTestTypeDto> weldTestTypes, int? weldTestTypeId)
    {
        if (!weldTestTypeId.HasValue)
        {
            return null;
        }

        return weldTestTypes
            .SingleOrDefault(wt => wt.WeldTestTypeId == weldTestTypeId)?
            .Description;
    }

    /// <summary>
    /// The receiver is named welderTypes but holds weld experience types; matching is on
    /// WeldExperienceTypeId.
    /// </summary>
    public static string? GetWeldExperienceTypeName(
        this IEnumerable<WeldExperienceTypeDto> welderTypes, int? weldExperienceTypeId)
    {
        if (!weldExperienceTypeId.HasValue)
        {
            return null;
        }

        return welderTypes
            .SingleOrDefault(wt => wt.WeldExperienceTypeId == weldExperienceTypeId)?
            .Description;
    }

    public static string? GetWeldPositionTypeName(
        this IEnumerable<WeldPositionTypeDto> weldPositionTypes, int? weldPositionTypeId)
    {
        if (!weldPositionTypeId.HasValue)
        {
            return null;
        }

        return weldPositionTypes
            .SingleOrDefault(wt => wt.WeldPositionTypeId == weldPositionTypeId)?
            .Description;
    }

    public static string? GetWeldProgressionTypeName(
        this IEnumerable<WeldProgressionTypeDto> weldProgressionTypes, int? weldProgressionTypeId)
    {
        if (!weldProgressionTypeId.HasValue)
        {
            return null;
        }

        return weldProgressionTypes
            .SingleOrDefault(wt => wt.WeldProgressionTypeId == weldProgressionTypeId)?
            .Description;
    }

    public static string? GetWeldThicknessTypeName(
        this IEnumerable<WeldThicknessTypeDto> weldThicknessTypes, int? weldThicknessTypeId)
    {
        if (!weldThicknessTypeId.HasValue)
        {
            return null;
        }

        return weldThicknessTypes
            .SingleOrDefault(wt => wt.WeldThicknessTypeId == weldThicknessTypeId)?
            .Description;
    }

    public static string? GetWeldBackingTypeName(
        this IEnumerable<WeldBackingTypeDto> weldBackingTypes, int? weldBackingTypeId)
    {
        if (!weldBackingTypeId.HasValue)
        {
            return null;
        }

        return weldBackingTypes
            .SingleOrDefault(wt => wt.WeldBackingTypeId == weldBackingTypeId)?
            .Description;
    }

    /// <summary>
    /// Matches on JobRequestShiftScheduleTypeId and returns its Description.
    /// </summary>
    public static string? GetShiftScheduleTypeDescription(
        this IEnumerable<JobRequestShiftScheduleTypeDto> scheduleTypes, int? shiftScheduleTypeId)
    {
        if (!shiftScheduleTypeId.HasValue)
        {
            return null;
        }

        return scheduleTypes
            .SingleOrDefault(st => st.JobRequestShiftScheduleTypeId == shiftScheduleTypeId)?
            .Description;
    }

    public static string? GetRotationTypeDescription(
        this IEnumerable<JobRequestRotationTypeDto> rotationTypes, int? rotationTypeId)
    {
        if (!rotationTypeId.HasValue)
        {
            return null;
        }

        return rotationTypes
            .SingleOrDefault(st => st.JobRequestRotationTypeId == rotationTypeId)?
            .Description;
    }

    /// <summary>
    /// Compares against jobRequestCampId.Value. This is safe because the HasValue check above has
    /// already returned for null.
    /// </summary>
    public static string? GetCampName(
        this IEnumerable<JobRequestCampDto> jobRequestCamps, int? jobRequestCampId)
    {
        if (!jobRequestCampId.HasValue)
        {
            return null;
        }

        return jobRequestCamps
            .SingleOrDefault(jrc => jrc.JobRequestCampId == jobRequestCampId.Value)?
            .Description;
    }

    /// <summary>
    /// Returns the JobTerminationReason text of the matching reason type.
    /// </summary>
    public static string? GetTerminationReason(
        this IEnumerable<JobTerminationReasonTypeDto> terminationReasonTypes, int? terminationReasonTypeId)
    {
        if (!terminationReasonTypeId.HasValue)
        {
            return null;
        }

        return terminationReasonTypes
            .SingleOrDefault(terminationReason => terminationReason.JobTerminationReasonTypeId == terminationReasonTypeId)?
            .JobTerminationReason;
    }

    public static string? GetRequestOpenToTypeDescription(
        this IEnumerable<JobRequestOpenToTypeDto> requestOpenToTypes, int? requestOpenToTypeId)
    {
        if (!requestOpenToTypeId.HasValue)
        {
            return null;
        }

        return requestOpenToTypes
            .SingleOrDefault(jrt => jrt.JobRequestOpenToTypeId == requestOpenToTypeId)?
            .Description;
    }

    /// <summary>
    /// Looks up portal page categories by MemberPortalPageCategoryId; document categories use the
    /// separate GetDocumentCategoryName below.
    /// </summary>
    public static string? GetCategoryName(
        this IEnumerable<MemberPortalPageCategoryDto> categories, int? categoryId)
    {
        if (!categoryId.HasValue)
        {
            return null;
        }

        return categories
            .SingleOrDefault(c => c.MemberPortalPageCategoryId == categoryId)?
            .Description;
    }

    public static string? GetDocumentCategoryName(
        this IEnumerable<MemberPortalDocumentCategoryDto> documentCategories, int? documentCategoryId)
    {
        if (!documentCategoryId.HasValue)
        {
            return null;
        }

        return documentCategories
            .SingleOrDefault(dc => dc.MemberPortalDocumentCategoryId == documentCategoryId)?
            .Description;
    }

    public static string? GetUnionActivityTypeDescription(
        this IEnumerable<UnionActivityTypeDto> activityTypes, int? activityTypeId)
    {
        if (!activityTypeId.HasValue)
        {
            return null;
        }

        return activityTypes
            .SingleOrDefault(at => at.UnionActivityTypeId == activityTypeId)?
            .Description;
    }

    /// <summary>
    /// Reports whether the lodge with the given CompanyId is flagged IsSystemCompany. A null id and
    /// an unknown id both give false.
    /// </summary>
    public static bool IsSystemLodge(
        this IEnumerable<LodgeListItem> lodges, Guid? lodgeId)
    {
        if (!lodgeId.HasValue)
        {
            return false;
        }

        // The ?? false covers the unmatched case, where the ?. chain yields null.
        return lodges
                   .SingleOrDefault(l => l.CompanyId == lodgeId)?
                   .IsSystemCompany
               ?? false;
    }

    public static string? GetLodgeName(
        this IEnumerable<LodgeListItem> lodges, Guid? lodgeId)
    {
        if (!lodgeId.HasValue)
        {
            return null;
        }

        return lodges
            .SingleOrDefault(l => l.CompanyId == lodgeId)?
            .CompanyName;
    }

    /// <summary>
    /// Takes no key and returns the CompanyName of the one lodge flagged IsSystemCompany. It gives
    /// null when none is flagged and throws when more than one is.
    /// </summary>
    public static string? GetSystemLodgeName(
        this IEnumerable<LodgeListItem> lodges)
    {
        return lodges
            .SingleOrDefault(l => l.IsSystemCompany)?
            .CompanyName;
    }

    public static string? GetLodgeCityName(
        this IEnumerable<LodgeListItem> lodges, Guid? lodgeId)
    {
        if (!lodgeId.HasValue)
        {
            return null;
        }

        return lodges
            .SingleOrDefault(l => l.CompanyId == lodgeId)?
            .City;
    }

    /// <summary>
    /// Uses the same IsSystemCompany selection as GetSystemLodgeName, returning City instead, with
    /// the same null and throw behaviour.
    /// </summary>
    public static string? GetSystemLodgeCity(
        this IEnumerable<LodgeListItem> lodges)
    {
        return lodges
            .SingleOrDefault(l => l.IsSystemCompany)?
            .City;
    }

    public static string? GetCompanyTypeName(
        this IEnumerable<CompanyTypeDto> companyTypes, int? companyTypeId)
    {
        if (!companyTypeId.HasValue)
        {
            return null;
        }

        return companyTypes
            .SingleOrDefault(ct => ct.CompanyTypeId == companyTypeId)?
            .Description;
    }

    /// <summary>
    /// Returns CourseName of the course whose CourseId matches.
    /// </summary>
    public static string? GetCourseName(
        this IEnumerable<CourseDto> courses, int? courseId)
    {
        if (!courseId.HasValue)
        {
            return null;
        }

        return courses
            .SingleOrDefault(c => c.CourseId == courseId)?
            .CourseName;
    }

    public static string? GetUnionEventTypeName(
        this IEnumerable<UnionEventTypeDto> eventTypes, int? unionEventTypeId)
    {
        if (!unionEventTypeId.HasValue)
        {
            return null;
        }

        return eventTypes
            .SingleOrDefault(et => et.UnionEventTypeId == unionEventTypeId)?
            .Description;
    }

    /// <summary>
    /// Searches the excuse types nested under every event type. The matched excuse's Description is
    /// returned without regard to which event type owns it.
    /// </summary>
    public static string? GetUnionEventExcuseTypeName(
        this IEnumerable<UnionEventTypeDto> eventTypes, int? unionEventExcuseTypeId)
    {
        if (!unionEventExcuseTypeId.HasValue)
        {
            return null;
        }

        // Because all event types are flattened into one sequence, an excuse type id listed under
        // two event types makes the overload's SingleOrDefault throw.
        return eventTypes
            .SelectMany(et => et.ExcuseTypes) // go one level deeper
            .GetUnionEventExcuseTypeName(unionEventExcuseTypeId); // and call the overload with our excuse type enumerable
    }

    /// <summary>
    /// The flat overload, used directly on an excuse-type list or through the nested overload
    /// above; matching is on UnionEventExcuseTypeId.
    /// </summary>
    public static string? GetUnionEventExcuseTypeName(
        this IEnumerable<UnionEventExcuseTypeDto> eventExcuseTypes, int? unionEventExcuseTypeId)
    {
        if (!unionEventExcuseTypeId.HasValue)
        {
            return null;
        }

        return eventExcuseTypes
            .SingleOrDefault(eet => eet.UnionEventExcuseTypeId == unionEventExcuseTypeId)?
            .Description;
    }

    public static string? GetActivityDescription(
        this IEnumerable<MembershipFileActivityTypeDto> activityTypes, int? membershipFileActivityTypeId)
    {
        if (!membershipFileActivityTypeId.HasValue)
        {
            return null;
        }

        return activityTypes
            .SingleOrDefault(at => at.MembershipFileActivityTypeId == membershipFileActivityTypeId)?
            .Description;
    }

    public static string? GetTradeCertificationDescription(
        this IEnumerable<TradeCertificationTypeDto> certificationType, int? tradeCertificationTypeId)
    {
        if (!tradeCertificationTypeId.HasValue)
        {
            return null;
        }

        return certificationType
            .SingleOrDefault(tc => tc.TradeCertificationTypeId == tradeCertificationTypeId)?
            .Description;
    }

    /// <summary>
    /// Same match as GetTradeCertificationDescription, but returns the Prefix property.
    /// </summary>
    public static string? GetTradeCertificationPrefix(
        this IEnumerable<TradeCertificationTypeDto> certificationType, int? tradeCertificationTypeId)
    {
        if (!tradeCertificationTypeId.HasValue)
        {
            return null;
        }

        return certificationType
            .SingleOrDefault(tc => tc.TradeCertificationTypeId == tradeCertificationTypeId)?
            .Prefix;
    }

    public static string? GetChargeItemGroupName(
        this IEnumerable<ChargeItemGroupDto> chargeItemGroups, int? chargeItemGroupId)
    {
        if (!chargeItemGroupId.HasValue)
        {
            return null;
        }

        return chargeItemGroups
            .SingleOrDefault(cig => cig.ChargeItemGroupId == chargeItemGroupId)?
            .Description;
    }

    public static string? GetRemittanceItemTypeName(
        this IEnumerable<RemittanceItemTypeDto> remittanceItemTypes, int? remittanceItemTypeId)
    {
        if (!remittanceItemTypeId.HasValue)
        {
            return null;
        }

        return remittanceItemTypes
            .SingleOrDefault(rit => rit.RemittanceItemTypeId == remittanceItemTypeId)?
            .Description;
    }

    /// <summary>
    /// Returns the raw CalculateOnHoursWorkedOrPaid string of the matching remittance item type, or
    /// null.
    /// </summary>
    public static string? GetRemittanceItemTypeCalculatedOn(
        this IEnumerable<RemittanceItemTypeDto> remittanceItemTypes, int? remittanceItemTypeId)
    {
        if (!remittanceItemTypeId.HasValue)
        {
            return null;
        }

        return remittanceItemTypes
            .SingleOrDefault(rit => rit.RemittanceItemTypeId == remittanceItemTypeId)?
            .CalculateOnHoursWorkedOrPaid;
    }

    /// <summary>
    /// True only when the item type exists and its CalculateOnHoursWorkedOrPaid value holds
    /// non-whitespace text. A missing type, a null key, empty text and whitespace all give false.
    /// </summary>
    public static bool HasRemittanceItemTypeCalculatedOn(
        this IEnumerable<RemittanceItemTypeDto> remittanceItemTypes, int? remittanceItemTypeId)
    {
        if (!remittanceItemTypeId.HasValue)
        {
            return false;
        }

        // This delegates to GetRemittanceItemTypeCalculatedOn, so both methods always agree on
        // which item matches.
        return !string.IsNullOrWhiteSpace(remittanceItemTypes.GetRemittanceItemTypeCalculatedOn(remittanceItemTypeId));
    }

    public static string? GetRemittanceStatusTypeName(
        this IEnumerable<RemittanceStatusTypeDto> remittanceStatusTypes, int? remittanceStatusTypeId)
    {
        if (!remittanceStatusTypeId.HasValue)
        {
            return null;
        }

        return remittanceStatusTypes
            .SingleOrDefault(rst => rst.RemittanceStatusTypeId == remittanceStatusTypeId)?
            .Description;
    }

    public static string? GetTransactionBatchSourceName(
        this IEnumerable<TransactionBatchSourceDto> transactionBatchSources, int? transactionBatchSourceId)
    {
        if (!transactionBatchSourceId.HasValue)
        {
            return null;
        }

        return transactionBatchSources
            .SingleOrDefault(tbs => tbs.TransactionBatchSourceId == transactionBatchSourceId)?
            .Description;
    }

    public static string? GetPaymentMethodTypeName(
        this IEnumerable<PaymentMethodTypeDto> paymentMethodTypes, int? paymentMethodTypeId)
    {
        if (!paymentMethodTypeId.HasValue)
        {
            return null;
        }

        return paymentMethodTypes
            .SingleOrDefault(pmt => pmt.PaymentMethodTypeId == paymentMethodTypeId)?
            .Description;
    }

    /// <summary>
    /// Returns the matching payment method's IsReferenceNumberRequired flag, with a null key or
    /// unknown method giving false.
    /// </summary>
    public static bool IsReferenceNumberRequired(
        this IEnumerable<PaymentMethodTypeDto> paymentMethodTypes, int? paymentMethodTypeId)
    {
        if (!paymentMethodTypeId.HasValue)
        {
            return false;
        }

        // The == true maps the null from an unmatched lookup to false.
        return paymentMethodTypes
            .SingleOrDefault(pmt => pmt.PaymentMethodTypeId == paymentMethodTypeId)?
            .IsReferenceNumberRequired == true;
    }

    /// <summary>
    /// Resolves the representative's staff worker full name. Guid.Empty is treated like a missing
    /// id.
    /// </summary>
    public static string? GetBusinessRepresentativeName(
        this IEnumerable<BusinessRepresentativeDto> businessRepresentatives, Guid? businessRepresentativeId)
    {
        // For a null key the Guid.Empty comparison is false, so the HasValue test is what returns
        // null in that case.
        if (businessRepresentativeId == Guid.Empty || !businessRepresentativeId.HasValue)
        {
            return null;
        }

        // The ?. short-circuits the whole StaffWorker member chain when no representative matches,
        // giving null.
        return businessRepresentatives
            .SingleOrDefault(br => br.BusinessRepresentativeId == businessRepresentativeId)?
            .StaffWorker.StaffWorkerFullName;
    }

    /// <summary>
    /// Same Guid.Empty and null handling as GetBusinessRepresentativeName, returning
    /// StaffWorkerUserEmail.
    /// </summary>
    public static string? GetBusinessRepresentativeEmail(
        this IEnumerable<BusinessRepresentativeDto> businessRepresentatives, Guid? businessRepresentativeId)
    {
        if (businessRepresentativeId == Guid.Empty || !businessRepresentativeId.HasValue)
        {
            return null;
        }

        return businessRepresentatives
            .SingleOrDefault(br => br.BusinessRepresentativeId == businessRepresentativeId)?
            .StaffWorker.StaffWorkerUserEmail;
    }

    /// <summary>
    /// Same matching again, returning StaffWorkerAzureDirectoryObjectId.
    /// </summary>
    public static string? GetBusinessRepresentativeAzureDirectoryObjectId(
        this IEnumerable<BusinessRepresentativeDto> businessRepresentatives, Guid? businessRepresentativeId)
    {
        if (businessRepresentativeId == Guid.Empty || !businessRepresentativeId.HasValue)
        {
            return null;
        }

        return businessRepresentatives
            .SingleOrDefault(br => br.BusinessRepresentativeId == businessRepresentativeId)?
            .StaffWorker.StaffWorkerAzureDirectoryObjectId;
    }

    /// <summary>
    /// Builds a display label for a transaction batch from its source name and batch date, or null
    /// when the id is null or unknown.
    /// </summary>
    public static string? GetTransactionBatchDisplay(
        this IEnumerable<TransactionBatchLookupItem> transactionBatchLookupItems, Guid? transactionBatchId)
    {
        if (!transactionBatchId.HasValue)
        {
            return null;
        }

        var batch = transactionBatchLookupItems
            .SingleOrDefault(tb => tb.TransactionBatchId == transactionBatchId);

        if (batch is null)
        {
            return null;
        }

        // Formats as the source name, a spaced dash, then the date as abbreviated month, unpadded
        // day, comma and four-digit year. For example, a batch dated the 5th of March shows "Mar
        // 5," followed by the year. Month names come from the current culture.
        return $"{batch.TransactionBatchSourceName} - {batch.BatchDate:MMM d, yyyy}";
    }

    /// <summary>
    /// Returns NoteTypeName; GetNoteTypeCode below matches the same way but returns NoteTypeCode.
    /// </summary>
    public static string? GetNoteTypeName(this IEnumerable<NoteTypeDto> noteTypes,
        int? noteTypeId)
    {
        if (!noteTypeId.HasValue)
        {
            return null;
        }

        return noteTypes
            .SingleOrDefault(nt => nt.NoteTypeId == noteTypeId)?
            .NoteTypeName;
    }

    public static string? GetNoteTypeCode(this IEnumerable<NoteTypeDto> noteTypes,
        int? noteTypeId)
    {
        if (!noteTypeId.HasValue)
        {
            return null;
        }

        return noteTypes
            .SingleOrDefault(nt => nt.NoteTypeId == noteTypeId)?
            .NoteTypeCode;
    }

    /// <summary>
    /// Returns OutOfWorkRegistryName of the registry whose OutOfWorkRegistryId matches.
    /// </summary>
    public static string? GetOutOfWorkRegistryName(this IEnumerable<OutOfWorkRegistryDto> outOfWorkRegistries,
        int? outOfWorkRegistryId)
    {
        if (!outOfWorkRegistryId.HasValue)
        {
            return null;
        }

        return outOfWorkRegistries
            .SingleOrDefault(oowr => oowr.OutOfWorkRegistryId == outOfWorkRegistryId)?
            .OutOfWorkRegistryName;
    }
}
