using System.Collections.Generic;

namespace MemberManager.Common.Accounting;

public static class AccountingConstants
{
    public static class DuesRateTypes
    {
        public const string Journeyperson = "Journeyperson";
        public const string Apprentice = "Apprentice";
        /// <summary>
        /// The stored value is the abbreviation "QCC", not the constant's long name.
        /// </summary>
        public const string QualityControlCouncil = "QCC";
        public const string PerCapitaInternational = "Per Capita (International)";
        
        /// <summary>
        /// Gets the list of all valid dues rate type names
        /// </summary>
        public static List<string> AllValues => [Apprentice, Journeyperson, PerCapitaInternational, QualityControlCouncil];
    }

    public static class FieldOrShop
    {
        public const string Field = "Field";
        public const string Shop = "Shop";
        public static readonly List<string> AllValues = [Field, Shop];
    }

    public static class HourCalculationBasis
    {
        public const string Paid = "Paid";
        public const string Worked = "Worked";
        public static readonly List<string> AllValues = [Paid, Worked];
    }

    public static class TransactionBatchStatus
    {
        public const string Open = "Open";
        public const string Closed = "Closed";
        public static readonly List<string> AllValues = [Open,Closed];
    }

    public static class PaymentStatus
    {
        public const string Open = "Open";
        public const string Paid = "Paid";
        public const string Cancelled = "Cancelled";
        public static readonly List<string> AllValues = [Open, Paid, Cancelled];
    }

    public static class CreditBucketNames
    {
        public const string Dues = "Dues";
        public const string DeathAssessments = "Death Assessments";
        public const string Lodge = "Lodge";
        
        /// <summary>
        /// Gets all the credit bucket names that can be transferred into a payment
        /// </summary>
        public static readonly List<string> TransferCandidates = [Dues, DeathAssessments];
        
        /// <summary>
        /// Gets all the credit bucket names that can exist on any item
        /// </summary>
        public static readonly List<string> AllValues = [Dues, DeathAssessments, Lodge];
    }
}
