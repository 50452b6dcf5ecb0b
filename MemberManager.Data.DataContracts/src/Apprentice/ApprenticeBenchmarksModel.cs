/*
 * Holds an apprentice's first three years of technical training benchmarks: the hours required
 * each year, each year's anniversary date, and flags that waive a year or its course. Validation
 * comes only from the attributes. Hour counts must not be negative. The anniversary dates form a
 * chain: StartDate, then the 1st, 2nd and 3rd anniversaries, with each date checked against the
 * one before it by DateTimeLaterThanOtherDateTime.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Apprentice;

public class ApprenticeBenchmarksModel
{
    [GuidRequired]
    public Guid ApprenticeFileId { get; set; }
    
    [GuidRequired]
    public Guid PersonId { get; set; }

    public DateOnly StartDate { get; set; }

    /// <summary>
    /// The range starts at 0, so 0 hours passes and -1 fails with "The minimum value is 0".
    /// </summary>
    [Display(Name = "1st Year Hours Required")]
    [Range(0, int.MaxValue, ErrorMessage = "The minimum value is 0")]
    public int FirstYearTechnicalTrainingHoursRequired { get; set; }

    /// <summary>
    /// The property is nullable only so that an unset date stays null and fails Required, instead
    /// of defaulting to a real date. The value is compared with StartDate.
    /// </summary>
    [Required]
    [Display(Name = "1st Year Anniversary")]
    [DateTimeLaterThanOtherDateTime(nameof(StartDate), ErrorMessage = "The 1st anniversary date must be later than the start date")]
    public DateOnly? FirstYearAnniversaryDate { get; set; }

    public bool IsFirstYearCourseWaived { get; set; }
    public bool IsFirstYearWaived { get; set; }

    [Display(Name = "2nd Year Hours Required")]
    [Range(0, int.MaxValue, ErrorMessage = "The minimum value is 0")]
    public int SecondYearTechnicalTrainingHoursRequired { get; set; }

    /// <summary>
    /// This is the second link in the chain and is compared with FirstYearAnniversaryDate, not with
    /// StartDate.
    /// </summary>
    [Required]
    [Display(Name = "2nd Year Anniversary")]
    [DateTimeLaterThanOtherDateTime(nameof(FirstYearAnniversaryDate), ErrorMessage = "The 2nd anniversary date must be later than the 1st anniversary date")]
    public DateOnly? SecondYearAnniversaryDate { get; set; }
    
    public bool IsSecondYearCourseWaived { get; set; }
    public bool IsSecondYearWaived { get; set; }
    
    [Display(Name = "3rd Year Hours Required")]
    [Range(0, int.MaxValue, ErrorMessage = "The minimum value is 0")]
    public int ThirdYearTechnicalTrainingHoursRequired { get; set; }

    /// <summary>
    /// This is the last link and is compared only with SecondYearAnniversaryDate.
    /// </summary>
    [Required]
    [Display(Name = "3rd Year Anniversary")]
    [DateTimeLaterThanOtherDateTime(nameof(SecondYearAnniversaryDate), ErrorMessage = "The 3rd anniversary date must be later than the 2nd anniversary date")]
    public DateOnly? ThirdYearAnniversaryDate { get; set; }

    public bool IsThirdYearCourseWaived { get; set; }
    public bool IsThirdYearWaived { get; set; }
}
