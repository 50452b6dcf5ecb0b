/*
 * Holds transaction search filters on batch ids, creation time range, payment and reference
 * numbers, employer and person names, and a cancelled-payments switch. IsEmpty reports whether any
 * filter is set, and Reset clears them all.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.SearchCriteria;

public class TransactionQueryModel : QueryModelBase
{
    /// <summary>
    /// Starts as an empty list, so Clear in Reset has an instance to act on.
    /// </summary>
    public List<Guid> TransactionBatchIds { get; set; } = new List<Guid>();

    public DateTimeOffset? StartingCreationDate { get; set; }

    public DateTimeOffset? EndingCreationDate { get; set; }

    public int? PaymentNumber { get; set; }

    /// <summary>
    /// The StringLength attributes cap the text filters for validation at 100, 200, 40 and 40
    /// characters.
    /// </summary>
    [StringLength(100)]
    public string ReferenceNumber { get; set; }

    [StringLength(200)]
    public string? EmployerName { get; set; }

    [StringLength(40)]
    public string? FirstName { get; set; }

    [StringLength(40)]
    public string? LastName { get; set; }

    public bool IncludeCancelledPayments { get; set; }

    public override bool IsEmpty
    {
        get
        {
            return TransactionBatchIds?.Any() != true
                    && StartingCreationDate == null
                    && EndingCreationDate == null
                    && PaymentNumber == null
                    && string.IsNullOrWhiteSpace(ReferenceNumber)
                    && string.IsNullOrWhiteSpace(EmployerName)
                    && string.IsNullOrWhiteSpace(FirstName)
                    && string.IsNullOrWhiteSpace(LastName)
                    && IncludeCancelledPayments == false;
        }
    }

    public override void Reset()
    {
        TransactionBatchIds.Clear();
        // The default of a nullable DateTimeOffset is null, so this matches the null checks in
        // IsEmpty.
        StartingCreationDate = default;
        EndingCreationDate = default;
        PaymentNumber = null;
        ReferenceNumber = null;
        EmployerName = null;
        FirstName = null;
        LastName = null;
        IncludeCancelledPayments = false;
    }
}
