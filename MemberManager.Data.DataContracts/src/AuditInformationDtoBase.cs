/*
 * Holds creation and optional update timestamps and user names for several audit-tracked DTO
 * classes.
 */
namespace MemberManager.Data.DataContracts;

public abstract class AuditInformationDtoBase
{
    public DateTimeOffset CreatedOn { get; set; }
    public DateTimeOffset? UpdatedOn { get; set; }

    public string? CreatedBy { get; set; }
    public string? UpdatedBy { get; set; }
}
