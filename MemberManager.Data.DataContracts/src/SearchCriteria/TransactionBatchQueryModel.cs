/*
 * Holds transaction batch search filters on ids, sources, status, creation date range, payment and
 * reference numbers, names and direction switches. IsEmpty is true only when none is set, Reset
 * restores that state, and Clone gives a shallow copy.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.SearchCriteria;

public class TransactionBatchQueryModel : QueryModelBase
{
    /// <summary>
    /// Both lists start empty rather than null, so a new instance is empty and Reset has lists to
    /// call Clear on.
    /// </summary>
    public List<Guid> TransactionBatchIds { get; set; } = new List<Guid>();

    public List<int> TransactionBatchSourceIds { get; set; } = new List<int>();

    /// <summary>
    /// The StringLength attributes cap each text filter for validation.
    /// </summary>
    [StringLength(20)]
    public string? TransactionBatchStatus { get; set; }

    public DateOnly? StartingCreationDate { get; set; }

    public DateOnly? EndingCreationDate { get; set; }

    public int? PaymentNumber { get; set; }

    [StringLength(100)]
    public string? ReferenceNumber { get; set; }

    [StringLength(40)]
    public string? FirstName { get; set; }

    [StringLength(40)]
    public string? LastName { get; set; }

    public bool IncludeEmptyBatches { get; set; }

    public bool IncomingBatchesOnly { get; set; }

    public bool OutgoingBatchesOnly { get; set; }

    public override bool IsEmpty
    {
        get
        {
            // A true value in any of the last three switches counts as a filter, just like a set
            // value.
            return TransactionBatchIds?.Any() != true
                    && TransactionBatchSourceIds?.Any() != true
                    && string.IsNullOrWhiteSpace(TransactionBatchStatus)
                    && StartingCreationDate == null
                    && EndingCreationDate == null
                    && PaymentNumber == null
                    && string.IsNullOrWhiteSpace(ReferenceNumber)
                    && string.IsNullOrWhiteSpace(FirstName)
                    && string.IsNullOrWhiteSpace(LastName)
                    && IncludeEmptyBatches == false
                    && IncomingBatchesOnly == false
                    && OutgoingBatchesOnly == false;
        }
    }

    public override void Reset()
    {
        // Clears the lists in place; an instance made by Clone shares these lists, so clearing one
        // clears both.
        TransactionBatchIds.Clear();
        TransactionBatchSourceIds.Clear();
        TransactionBatchStatus = null;
        StartingCreationDate = null;
        EndingCreationDate = null;
        PaymentNumber = null;
        ReferenceNumber = null;
        FirstName = null;
        LastName = null;
        // Set to false so IsEmpty reads true right after Reset.
        IncludeEmptyBatches = false;
        IncomingBatchesOnly = false;
        OutgoingBatchesOnly = false;
    }

    public TransactionBatchQueryModel Clone()
    {
        // MemberwiseClone copies property values only, so the two list properties point at the
        // same lists as the original.
        return (TransactionBatchQueryModel)MemberwiseClone();
    }
}
