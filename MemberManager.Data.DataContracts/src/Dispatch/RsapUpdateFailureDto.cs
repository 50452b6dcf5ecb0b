/*
 * Records one failed Rsap update for a dispatch, with a required message of up to 400 characters
 * and a resolved flag.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Dispatch;

public class RsapUpdateFailureDto : AuditInformationDtoBase
{
  public Guid RsapUpdateFailureId { get; set; }
  public Guid JobRequestDispatchId { get; set; }
  [Required(AllowEmptyStrings = false)]
  [StringLength(400)]
  public string RsapFailureMessage { get; set; }
  public bool IsResolved { get; set; }
}
