/*
 * The outcome of a graduation-readiness check for an apprentice file, with optional new trade
 * classification and out-of-work list ids and names.
 */
namespace MemberManager.Data.DataContracts.Apprentice;

public class ApprenticeGraduationReadinessModel
{
    public Guid ApprenticeFileId { get; set; }
    public bool IsReadyToGraduate { get; set; }

    public int? NewTradeClassificationTypeId { get; set; }
    
    public string? NewTradeClassificationName { get; set; }
    
    public int? NewOutOfWorkListId { get; set; }
    public string? NewOutOfWorkListName { get; set; }
    
    public bool? IsPrimaryTradeForPerson { get; set; }
}
