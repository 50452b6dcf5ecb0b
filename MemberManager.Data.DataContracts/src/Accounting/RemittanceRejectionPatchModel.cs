/*
 * Patch that either rejects a remittance with a reason or clears an earlier rejection; the two
 * static builders produce these two shapes.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class RemittanceRejectionPatchModel
{
    [GuidRequired]
    public Guid RemittanceId { get; set; }
    /// <summary>
    /// Required only when IsRejected is true, so a clearing patch may leave it null.
    /// </summary>
    [Display(Name = "Rejected Reason")]
    [RequiredIf(nameof(IsRejected), true, ErrorMessage = "A rejection reason is required if you are rejecting the remittance")]
    [StringLength(400)]
    public string? RejectedReason { get; set; }
    public bool IsRejected { get; set; }
    /// <summary>
    /// An empty id throws ArgumentNullException, and a null or whitespace reason throws
    /// ArgumentException. The reason is stored trimmed, so "  late  " becomes "late".
    /// </summary>
    public static RemittanceRejectionPatchModel BuildRejectionModel(Guid remittanceId, string reason)
    {
        if (remittanceId == Guid.Empty)
        {
            throw new ArgumentNullException(nameof(remittanceId));
        }
        ArgumentException.ThrowIfNullOrWhiteSpace(reason, nameof(reason));
        return new RemittanceRejectionPatchModel
        {
            IsRejected = true,
            RejectedReason = reason.Trim(),
            RemittanceId = remittanceId
        };
    }
    /// <summary>
    /// Same id check as BuildRejectionModel; the result has IsRejected false and no reason.
    /// </summary>
    public static RemittanceRejectionPatchModel BuildClearRejectionModel(Guid remittanceId)
    {
        if (remittanceId == Guid.Empty)
        {
            throw new ArgumentNullException(nameof(remittanceId));
        }
        return new RemittanceRejectionPatchModel
        {
            IsRejected = false,
            RejectedReason = null,
            RemittanceId = remittanceId
        };
    }
}
