/*
 * Row listing a person pending recall on a requisition. It holds the position by field or shop
 * type id and name, the recall name and registration number, the name-hire flag, the previous
 * termination reason and comments. It also carries its own creation and update stamps instead of
 * inheriting an audit base.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.OEP;

public class RequisitionPendingRecallListItem
{
    public Guid RequisitionPendingRecallId { get; set; }

    public Guid RequisitionId { get; set; }

    /// <summary>
    /// Either position type id may be null in a row.
    /// </summary>
    public int? FieldPositionTypeId { get; set; }

    public int? ShopPositionTypeId { get; set; }

    [StringLength(200)]
    public string? PositionName { get; set; }

    [StringLength(81)]
    public string? RecallName { get; set; }

    public string? RegistrationNumber { get; set; }

    public bool IsNameHire { get; set; }

    public int? PreviousJobTerminationReasonTypeId { get; set; }

    [StringLength(200)]
    public string? PreviousJobTerminationReasonType { get; set; }

    [StringLength(400)]
    public string? Comments { get; set; }

    public DateTimeOffset CreatedOn { get; set; }

    [StringLength(200)]
    public string? CreatedBy { get; set; }

    public DateTimeOffset? UpdatedOn { get; set; }

    [StringLength(200)]
    public string? UpdatedBy { get; set; }
}
