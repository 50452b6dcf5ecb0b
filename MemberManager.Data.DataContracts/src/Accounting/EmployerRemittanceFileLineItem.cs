/*
 * Maps one line of an employer remittance CSV file onto typed properties through CsvHelper Name
 * attributes. Each line carries an identifier, a name, and nullable hours and money columns.
 * Sanitize normalizes the identifier and name and turns missing numbers into zero. HasValidData
 * then accepts a line only if the identifier passes IsValidSocialInsuranceNumber, a name is
 * present and no numeric column is negative.
 */
using System;

using CsvHelper.Configuration.Attributes;

using MemberManager.Common.Extensions;

namespace MemberManager.Data.DataContracts.Accounting
{
    public class EmployerRemittanceFileLineItem
    {
        /// <summary>
        /// These constants are the exact header texts CsvHelper matches in the file. They are
        /// public, so other code can refer to the same column names, and changing one changes which
        /// header is read.
        /// </summary>
        public const string SocialInsuranceNumberFieldName = "SIN";
        public const string NameFieldName = "NAME";
        public const string HoursWorkedFieldName = "HOURS WORKED";
        public const string MonthlyDuesFieldName = "MONTHLY DUES";
        public const string WorkingDuesFieldName = "WORKING DUES";
        public const string DeathAssessmentsFieldName = "DAS";
        public const string HoursPaidFieldName = "HOURS PAID";
        public const string InitiationFeesFieldName = "INITIATION FEES";

        [Name(SocialInsuranceNumberFieldName)]
        public string? SocialInsuranceNumber { get; set; }

        [Name (NameFieldName)]
        public string? Name { get; set; }

        [Name (HoursWorkedFieldName)]
        public decimal? HoursWorked { get; set; }

        [Name (MonthlyDuesFieldName)]
        public decimal? MonthlyDues { get; set; }

        [Name (WorkingDuesFieldName)]
        public decimal? WorkingDues { get; set; }

        [Name (DeathAssessmentsFieldName)]
        public decimal? DeathAssessments { get; set; }

        [Name (HoursPaidFieldName)]
        public decimal? HoursPaid { get; set; }

        [Name (InitiationFeesFieldName)]
        public decimal? InitiationFees { get; set; }

        /// <summary>
        /// The whitespace check comes first, so IsValidSocialInsuranceNumber never runs on a null.
        /// A null number passes its own check, and so does zero. For example, HoursWorked null or 0
        /// passes, while MonthlyDues -5 makes the whole line invalid.
        /// </summary>
        public bool HasValidData
        {
            get => !string.IsNullOrWhiteSpace(SocialInsuranceNumber) &&
                   SocialInsuranceNumber.IsValidSocialInsuranceNumber () &&
                   !string.IsNullOrWhiteSpace(Name) &&
                   (HoursWorked == null || HoursWorked >= 0) &&
                   (MonthlyDues == null || MonthlyDues >= 0) &&
                   (WorkingDues == null || WorkingDues >= 0) &&
                   (DeathAssessments == null || DeathAssessments >= 0) &&
                   (HoursPaid == null || HoursPaid >= 0) &&
                   (InitiationFees == null || InitiationFees >= 0);
        }

        /// <summary>
        /// Runs the identifier through ToDigitsOnly, trims the name and replaces each null number
        /// with 0.00m. After this, the null branches in HasValidData no longer apply. A missing
        /// identifier or name stays null.
        /// </summary>
        public void Sanitize ()
        {
            this.SocialInsuranceNumber = this.SocialInsuranceNumber?.ToDigitsOnly ();
            this.Name = this.Name?.Trim ();
            this.HoursWorked = this.HoursWorked ?? 0.00m;
            this.MonthlyDues = this.MonthlyDues ?? 0.00m;
            this.WorkingDues = this.WorkingDues ?? 0.00m;
            this.DeathAssessments = this.DeathAssessments ?? 0.00m;
            this.HoursPaid = this.HoursPaid ?? 0.00m;
            this.InitiationFees = this.InitiationFees ?? 0.00m;
        }
    }
}
