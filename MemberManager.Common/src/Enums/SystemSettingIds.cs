/*
 * Lists the identifiers of system settings, each tagged with a Display name used as its readable
 * label. The numbers run from 1 to 18 with no gaps and are set explicitly, so reordering members
 * leaves each one's value unchanged. Changing a number changes the integer that member converts
 * to, and also the integer it compares equal to.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Common.Enums;

public enum SystemSettingIds
{
    [Display(Name = "Daily Bidding Start Time")]
    DailyBiddingStartTime = 1,

    [Display(Name = "Daily Bidding End Time")]
    DailyBiddingEndTime = 2,

    [Display(Name = "Apprenticeship Yearly Technical Training Hours Required")]
    ApprenticeshipYearlyTechnicalTrainingHoursRequired = 3,

    [Display(Name = "Apprenticeship Months to Anniversary Date")]
    ApprenticeshipMonthsToAnniversaryDate = 4,

    [Display(Name = "Days Before Labour Agreement Expiry Date to Send Notification")]
    DaysBeforeLabourAgreementExpiryDateToSendNotification = 5,

    [Display(Name = "Days Before Labour Agreement Expiry Date to Send Reminder Notification")]
    DaysBeforeLabourAgreementExpiryDateToSendReminderNotification = 6,

    [Display(Name = "Labour Agreement Expiry Notification Recipient Azure Object Id")]
    LabourAgreementExpiryNotificationRecipientAzureObjectId = 7,

    [Display(Name = "Canada Revenue Agency Number")]
    CanadaRevenueAgencyNumber = 8,

    [Display(Name = "Maximum Number of Months to Prepay Monthly Dues")]
    MaximumNumberOfMonthsToPrepayMonthlyDues = 9,
    
    [Display(Name = "Maximum Number of Death Assessments to Prepay")]
    MaximumNumberOfDeathAssessmentsToPrepay = 10,

    [Display(Name = "Day of Month to Purge Out of Work Lists")] 
    DayOfMonthToPurgeOutOfWorkLists = 11,

    [Display(Name = "Maximum Number of DAs Outstanding Threshold")]
    MaximumNumberOfDeathAssessmentsOutstandingThreshold = 12,

    [Display(Name = "Maximum Number of Months Outstanding for Dues Threshold")]
    MaximumNumberOfMonthsOutstandingForDuesThreshold = 13,

    /// <summary>
    /// The member name speaks of the maximum age of the oldest month, but the Display name omits
    /// the word Maximum, so anything reading the attribute shows a different label than the
    /// identifier suggests.
    /// </summary>
    [Display(Name = "Oldest Month Outstanding Threshold")]
    MaximumAgeOfOldestMonthOutstandingThreshold = 14,

    /// <summary>
    /// Values 15 and 16 mirror 13 and 14, and their Display names are the same text with a "Quality
    /// Control:" prefix.
    /// </summary>
    [Display(Name = "Quality Control: Maximum Number of Months Outstanding for Dues Threshold")]
    QualityControlMaximumNumberOfMonthsOutstandingForDuesThreshold = 15,

    [Display(Name = "Quality Control: Oldest Month Outstanding Threshold")]
    QualityControlMaximumAgeOfOldestMonthOutstandingThreshold = 16,

    [Display(Name = "Grievance Deadline Notification Settings")]
    GrievanceDeadlineNotificationSettings = 17,

    [Display(Name = "Recall Window Settings")]
    RecallWindowSettings = 18,
}
