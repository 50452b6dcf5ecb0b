/*
 * Aggregates the per-environment id configurations for twenty-three groups of database records
 * into one object. Every section is nullable because it is filled in from outside, and a missing
 * section is not an error until IsConfigurationValid is read. That property combines each
 * section's own check, so it is the single place to ask whether all configured record ids are
 * usable.
 */
namespace MemberManager.Common.Configuration;

public class EnvironmentDatabaseRecordConfiguration
{
    public MemberTypeConfiguration? MemberTypes { get; set; }

    public MemberStatusTypeConfiguration? MemberStatusTypes { get; set; }

    public RequestStatusTypeConfiguration? RequestStatusTypes { get; set; }

    public RequestLivingSupportTypeConfiguration? RequestLivingSupportTypes { get; set; }

    public RequestOpenToTypeConfiguration? RequestOpenToTypes { get; set; }

    public CommunicationLogEntryTypeConfiguration? CommunicationLogEntryTypes { get; set; }

    public GrievanceStatusTypeConfiguration? GrievanceStatusTypes { get; set; }

    public ApprenticeActivityTypeConfiguration? ApprenticeActivityTypes { get; set; }

    public JobDispatchTerminationReasonConfiguration? JobDispatchTerminationReasons { get; set; }

    public JobRequestTypeConfiguration? JobRequestTypes { get; set; }

    public FieldPositionTypeConfiguration? FieldPositionTypes { get; set; }

    public UnionActivityTypeConfiguration? UnionActivityTypes { get; set; }

    public OutOfWorkListConfiguration? OutOfWorkLists { get; set; }

    public UnionEventTypeConfiguration? UnionEventTypes { get; set; }

    public TransactionBatchSourceConfiguration? TransactionBatchSources { get; set; }

    public PaymentMethodTypeConfiguration? PaymentMethodTypes { get; set; }

    public ChargeItemTypeConfiguration? ChargeItemTypes { get; set; }

    public UnionFeesWaiveReasonConfiguration? UnionFeesWaiveReasons { get; set; }

    public RemittanceItemTypeConfiguration? RemittanceItemTypes { get; set; }

    public RemittanceStatusTypeConfiguration? RemittanceStatusTypes { get; set; }

    public CreditTransactionTypeConfiguration? CreditTransactionTypes { get; set; }

    public CompanyTypeConfiguration? CompanyTypes { get; set; }

    public WorkRelatedSuspendedFromTypeConfiguration? WorkRelatedSuspendedFromTypes { get; set; }

    /// <summary>
    /// Each term uses `?.` and compares with true, so a null section yields null, null == true is
    /// false, and the whole result is false; for example, a null CompanyTypes fails the check even
    /// if every other section is valid. The &amp;&amp; chain stops at the first failing section. A
    /// newly added section property is not validated unless it is also appended to this chain.
    /// </summary>
    public bool IsConfigurationValid =>
        MemberTypes?.IsConfigurationValid == true &&
        MemberStatusTypes?.IsConfigurationValid == true &&
        RequestStatusTypes?.IsConfigurationValid == true &&
        RequestLivingSupportTypes?.IsConfigurationValid == true &&
        RequestOpenToTypes?.IsConfigurationValid == true &&
        CommunicationLogEntryTypes?.IsConfigurationValid == true &&
        GrievanceStatusTypes?.IsConfigurationValid == true &&
        ApprenticeActivityTypes?.IsConfigurationValid == true &&
        JobDispatchTerminationReasons?.IsConfigurationValid == true &&
        JobRequestTypes?.IsConfigurationValid == true &&
        FieldPositionTypes?.IsConfigurationValid == true &&
        UnionActivityTypes?.IsConfigurationValid == true &&
        OutOfWorkLists?.IsConfigurationValid == true &&
        UnionEventTypes?.IsConfigurationValid == true &&
        TransactionBatchSources?.IsConfigurationValid == true &&
        PaymentMethodTypes?.IsConfigurationValid == true &&
        ChargeItemTypes?.IsConfigurationValid == true &&
        UnionFeesWaiveReasons?.IsConfigurationValid == true &&
        RemittanceItemTypes?.IsConfigurationValid == true &&
        RemittanceStatusTypes?.IsConfigurationValid == true &&
        CreditTransactionTypes?.IsConfigurationValid == true &&
        CompanyTypes?.IsConfigurationValid == true &&
        WorkRelatedSuspendedFromTypes?.IsConfigurationValid == true;
}
