using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.OEP;

/// <summary>
/// Name fields come from PersonWithFullNameBase; this adds the requisition and transfer keys.
/// </summary>
public class RequisitionPendingTransferListItem : PersonWithFullNameBase
{
    public Guid RequisitionId { get; set; }

    public Guid RequisitionPendingTransferId { get; set; }

    public Guid PersonId { get; set; }

    /// <summary>
    /// This contains the preferred name if one exists, otherwise it just contains the first name.
    /// </summary>
    [StringLength(80)]
    public string? PreferredName { get; set; }

    public string? UnionRegistrationNumber { get; set; }

    /// <summary>
    /// Field and shop position ids are separate nullable keys; a row normally fills one of them.
    /// </summary>
    public int? FieldPositionTypeId { get; set; }

    public int? ShopPositionTypeId { get; set; }

    public bool IsNameHire { get; set; }
}
