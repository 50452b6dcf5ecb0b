/*
 * Adds an IsArchived flag to the inherited creation and update audit fields.
 */
namespace MemberManager.Data.DataContracts;

public abstract class SoftDeleteAuditInformationDtoBase : AuditInformationDtoBase
{
    public bool IsArchived { get; set; }
}
