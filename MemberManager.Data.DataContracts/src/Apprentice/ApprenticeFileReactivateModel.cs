/*
 * Input for reactivating an apprentice file: the file id and a required new start date.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Apprentice;

public class ApprenticeFileReactivateModel
{
    [GuidRequired]
    public Guid ApprenticeFileId { get; set; }
    
    [Required]
    [Display(Name = "Start Date")]
    public DateOnly? StartDate { get; set; }
}
