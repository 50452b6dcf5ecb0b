/*
 * A training summary for one apprentice. For each of three years it gives the technical training
 * text, required hours, anniversary date and whether the hours were met, plus the current
 * apprenticeship year and readiness to graduate from it.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Apprentice;

public class ApprenticeTrainingSummaryListItem
{
    public Guid ApprenticeFileId { get; set; }
    public Guid PersonId { get; set; }
    public int? TradeClassificationTypeId { get; set; }
    
    [StringLength(50)]
    public string CurrentApprenticeshipTradeClassification { get; set; }
    public int CurrentApprenticeshipYear { get; set; }
    public bool ReadyToGraduateFromCurrentApprenticeYear { get; set; }

    [StringLength(50)]
    public string FirstYearTechnicalTraining { get; set; }
    /// <summary>
    /// Required hours are stored here as text of up to 9 characters, unlike the int values in
    /// ApprenticeFileDto, so they must be parsed before any arithmetic.
    /// </summary>
    [StringLength(9)]
    public string FirstYearTechnicalTrainingHoursRequired { get; set; }
    /// <summary>
    /// The anniversary dates are non-nullable DateOnly values, so an unset date reads as
    /// DateOnly.MinValue.
    /// </summary>
    public DateOnly FirstYearAnniversaryDate { get; set; }
    public bool FirstYearTechnicalTrainingHoursMet { get; set; }
    
    [StringLength(50)]
    public string SecondYearTechnicalTraining { get; set; }
    [StringLength(9)]
    public string SecondYearTechnicalTrainingHoursRequired { get; set; }
    public DateOnly SecondYearAnniversaryDate { get; set; }
    public bool SecondYearTechnicalTrainingHoursMet { get; set; }
    
    [StringLength(50)]
    public string ThirdYearTechnicalTraining { get; set; }
    [StringLength(9)]
    public string ThirdYearTechnicalTrainingHoursRequired { get; set; }
    public DateOnly ThirdYearAnniversaryDate { get; set; }
    public bool ThirdYearTechnicalTrainingHoursMet { get; set; }
}
