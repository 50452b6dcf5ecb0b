/*
 * Extends the audit fields with two review outcomes, verification and rejection, each with a flag,
 * who, when and comments. Names are capped at 200 characters and comments at 400. The two flags
 * are independent booleans.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts;

public abstract class VerifiableDataModelDtoBase : AuditInformationDtoBase
{
    public bool IsVerified { get; set; }

    [StringLength(200)] public string? VerifiedBy { get; set; }

    public DateTimeOffset? VerifiedOn { get; set; }

    [StringLength(400)] public string? VerificationComments { get; set; }

    public bool IsRejected { get; set; }

    [StringLength(200)] public string? RejectedBy { get; set; }

    public DateTimeOffset? RejectedOn { get; set; }

    [StringLength(400)] public string? RejectionComments { get; set; }

}
