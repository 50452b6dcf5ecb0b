/*
 * Lists one Rsap update failure with the person, dispatch and job request it concerns, plus any
 * linked termination.
 */
namespace MemberManager.Data.DataContracts.Dispatch;

public class RsapUpdateFailureListItem : AuditInformationDtoBase
{
  public Guid RsapUpdateFailureId { get; set; }
  public Guid PersonId { get; set; }
  public string FirstName { get; set; }
  public string LastName { get; set; }
  public int PersonRsapProgramId { get; set; }

  public Guid JobRequestId { get; set; }
  public Guid JobRequestDispatchId { get; set; }
  public DateTimeOffset DispatchDate { get; set; }

  /// <summary>
  /// These termination fields stay null when no termination is linked.
  /// </summary>
  public Guid? JobDispatchTerminationId { get; set; }
  public DateOnly? TerminationNoticeDate { get; set; }
  public DateOnly? TerminationEffectiveDate { get; set; }
  public Guid EmployerId { get; set; }
  public int JobRequestNumber { get; set; }
  public int WorksiteId { get; set; }

  public bool IsResolved { get; set; }
}
