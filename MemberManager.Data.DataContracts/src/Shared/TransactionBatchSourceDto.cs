/*
 * A source of transaction batches. It takes audit data from its base and adds flags for automatic
 * and manual creation, one flag per weekday, and payment-direction flags.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class TransactionBatchSourceDto : AuditInformationDtoBase, ILookupDto
{
    public int TransactionBatchSourceId { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(200)]
    public string Description { get; set; }

    public bool IsAutomaticBatchCreationEnabled { get; set; }

    public bool CanCreateManually { get; set; }

    /// <summary>
    /// There is one flag per day from Monday to Sunday, and each is set independently.
    /// </summary>
    public bool IsCreatedOnMonday { get; set; }

    public bool IsCreatedOnTuesday { get; set; }

    public bool IsCreatedOnWednesday { get; set; }

    public bool IsCreatedOnThursday { get; set; }

    public bool IsCreatedOnFriday { get; set; }

    public bool IsCreatedOnSaturday { get; set; }

    public bool IsCreatedOnSunday { get; set; }

    public bool IsActive { get; set; }

    public bool IsUsedOnPaymentScreen { get; set; }

    public bool IsManuallyClosable { get; set; }

    public bool IsIncomingPaymentsOnly { get; set; }

    public bool IsOutgoingPaymentsOnly { get; set; }

    /// <summary>
    /// Only Newtonsoft's JsonIgnore is applied here, so System.Text.Json still writes RecordId next
    /// to TransactionBatchSourceId.
    /// </summary>
    [JsonIgnore]
    public int RecordId
    {
        get => TransactionBatchSourceId;
        set => TransactionBatchSourceId = value;
    }
}
