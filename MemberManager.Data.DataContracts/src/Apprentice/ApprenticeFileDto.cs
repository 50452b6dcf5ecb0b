/*
 * The full editable record of an apprentice file, built on AuditInformationDtoBase. It holds the
 * person, trade, active and complete state, and, for each of three apprentice years, the training
 * hours required, anniversary date, waiver flags, graduation date and grader. Data annotations
 * drive validation. The anniversary dates form a chain in which each must be later than the one
 * before it, starting from the start date.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Apprentice;

public class ApprenticeFileDto : AuditInformationDtoBase
{
    public Guid ApprenticeFileId { get; set; }
    
    /// <summary>
    /// Non-nullable, so an unset value arrives as Guid.Empty rather than null.
    /// </summary>
    [GuidRequired]
    public Guid PersonId { get; set; }

    [Required]
    [Display(Name = "Trade")]
    public int? TradeTypeId { get; set; }

    public bool IsActive { get; set; }
    public bool IsComplete { get; set; }
    
    public bool IsBlueBookReceivedFromAit { get; set; }
    
    [Required]
    [Display(Name = "Start Date")]
    public DateOnly? StartDate { get; set; }

    /// <summary>
    /// Range runs from zero to Int32.MaxValue, so zero is accepted and only a negative number of
    /// hours fails; the second and third years use the same rule.
    /// </summary>
    [Display(Name = "1st Year Hours Required")]
    [Range(0, Int32.MaxValue, ErrorMessage = "The minimum value is 0")]
    public int FirstYearTechnicalTrainingHoursRequired { get; set; }
    
    /// <summary>
    /// Compared with StartDate by nameof, which keeps the link if the property is renamed; the
    /// second and third anniversaries each point at the previous one in the same way.
    /// </summary>
    [Required]
    [Display(Name = "1st Year Anniversary")]
    [DateTimeLaterThanOtherDateTime(nameof(StartDate), ErrorMessage = "The 1st anniversary date must be later than the start date")]
    public DateOnly? FirstYearAnniversaryDate { get; set; }
    
    /// <summary>
    /// Waiving the year's course and waiving the year itself are separate flags; the same pair
    /// repeats for the second and third years.
    /// </summary>
    public bool IsFirstYearCourseWaived { get; set; }
    public bool IsFirstYearWaived { get; set; }
    
    public DateOnly? FirstYearGraduationDate { get; set; }
    
    /// <summary>
    /// The grader's name is capped at 50 characters, as it is for the other two years.
    /// </summary>
    [StringLength(50)]
    public string? FirstYearGraduatedBy { get; set; }
    
    [Display(Name = "2nd Year Hours Required")]
    [Range(0, Int32.MaxValue, ErrorMessage = "The minimum value is 0")]
    public int SecondYearTechnicalTrainingHoursRequired { get; set; }
    
    [Required]
    [Display(Name = "2nd Year Anniversary")]
    [DateTimeLaterThanOtherDateTime(nameof(FirstYearAnniversaryDate), ErrorMessage = "The 2nd anniversary date must be later than the 1st anniversary date")]
    public DateOnly? SecondYearAnniversaryDate { get; set; }
    
    public bool IsSecondYearCourseWaived { get; set; }
    public bool IsSecondYearWaived { get; set; }
    
    public DateOnly? SecondYearGraduationDate { get; set; }
    
    [StringLength(50)]
    public string? SecondYearGraduatedBy { get; set; }
    
    [Display(Name = "3rd Year Hours Required")]
    [Range(0, Int32.MaxValue, ErrorMessage = "The minimum value is 0")]
    public int ThirdYearTechnicalTrainingHoursRequired { get; set; }
    
    [Required]
    [Display(Name = "3rd Year Anniversary")]
    [DateTimeLaterThanOtherDateTime(nameof(SecondYearAnniversaryDate), ErrorMessage = "The 3rd anniversary date must be later than the 2nd anniversary date")]
    public DateOnly? ThirdYearAnniversaryDate { get; set; }
    
    public bool IsThirdYearCourseWaived { get; set; }
    public bool IsThirdYearWaived { get; set; }
    
    public DateOnly? ThirdYearGraduationDate { get; set; }
    
    [StringLength(50)]
    public string? ThirdYearGraduatedBy { get; set; }
    
    public DateOnly? DeactivatedOn { get; set; }
    
    public Guid? DeactivatedWithActiveOutOfWorkRegistrationId { get; set; }
}
