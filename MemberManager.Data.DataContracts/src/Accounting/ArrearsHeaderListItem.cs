/*
 * A list row for an arrears header, built on AuditInformationDtoBase. For each of the notification
 * list and the suspension list, it records when the list was last generated and the pay period,
 * death id and assessment number that applied at that time.
 */
namespace MemberManager.Data.DataContracts.Accounting;

public class ArrearsHeaderListItem : AuditInformationDtoBase
{
    public Guid ArrearsHeaderId { get; set; }

    public bool IsQualityControlPersonnelScoped { get; set; }

    // Notification List
    public DateTimeOffset NotificationListLastGeneratedOn { get; set; }

    public DateOnly NotificationListGenerationDateRelevantPayPeriod { get; set; }

    /// <summary>
    /// The death id and assessment number are both nullable, so either can be absent for a
    /// generation.
    /// </summary>
    public Guid? NotificationListGenerationDateCurrentPersonDeathId { get; set; }

    public int? NotificationListGenerationDateCurrentDeathAssessmentNumber { get; set; }

    // Suspension List
    
    public DateTimeOffset? SuspensionListLastGeneratedOn { get; set; }

    /// <summary>
    /// The suspension list's last-generated time above is nullable but the notification list's is
    /// not; both pay periods are non-nullable.
    /// </summary>
    public DateOnly SuspensionListGenerationDateRelevantPayPeriod { get; set; }
    
    public Guid? SuspensionListGenerationDateCurrentPersonDeathId { get; set; }

    public int? SuspensionListGenerationDateCurrentDeathAssessmentNumber { get; set; }
    
    public bool IsActive { get; set; }
}
