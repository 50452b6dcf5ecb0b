/*
 * Records the hours an apprentice worked for one employer in a work period starting on a given
 * date, tied to one apprentice year.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Apprentice;

public class ApprenticeFileHoursDto : AuditInformationDtoBase
{
    public Guid ApprenticeFileHoursId { get; set; }
    public Guid ApprenticeFileId { get; set; }

    [Required]
    [Display(Name = "Work Period Start Date")]
    public DateOnly? WorkPeriodStartDate { get; set; }
    
    [Required]
    [Display(Name = "Employer")]
    public Guid? CompanyId { get; set; }
    
    /// <summary>
    /// Range accepts 1 to 3, one value per apprentice year; Range lets null pass, so Required is
    /// what rejects a missing year.
    /// </summary>
    [Range(1, 3)]
    [Required]
    [Display(Name = "Apprentice Year")]
    public int? ApprenticeYear { get; set; }
    
    [Required]
    [Display(Name = "Hours Worked")]
    public decimal? HoursWorked { get; set; }
    
    public bool IsEstimated { get; set; }
    public bool IsNonUnionContractor { get; set; }
}
