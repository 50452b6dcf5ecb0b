/*
 * Records one membership suspension for a person: status, the suspension and expiry dates, reason,
 * an optional supporting document, override details and links to a union activity and a
 * reinstatement file. Audit fields come from the base class.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Person;

public class PersonMemberRelatedSuspensionDto : AuditInformationDtoBase
{
    public Guid PersonMemberRelatedSuspensionId { get; set; }

    [GuidRequired]
    public Guid PersonId { get; set; }

    [StringLength(20)]
    public string SuspensionStatus { get; set; }

    public DateOnly SuspensionDate { get; set; }

    public DateOnly ExpiryDate { get; set; }

    [StringLength(400)]
    public string SuspensionReason { get; set; }
    /// <summary>
    /// The ID and the loaded StoredDocument object are separate properties, and nothing here keeps
    /// them in step.
    /// </summary>
    public Guid? StoredDocumentId { get; set; }
    public StoredDocumentDto StoredDocument { get; set; }

    [StringLength(400)]
    public string OverrideReason { get; set; }
    public DateOnly? OverrideDate { get; set; }

    [StringLength(50)]
    public string OverridenBy { get; set; }

    public Guid? PersonUnionActivityId { get; set; }

    public Guid? ReinstatementMembershipFileId { get; set; }

    /// <summary>
    /// Both JSON serializers skip this value. It is derived only from SuspensionStatus through the
    /// shared closed-state check and does not look at ExpiryDate or the clock.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public bool HasRecordExpired => UnionActivityConstants.MembershipSuspensionStatus.IsClosedState(SuspensionStatus);
}
