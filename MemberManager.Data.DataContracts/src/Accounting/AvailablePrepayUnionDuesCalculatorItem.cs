/*
 * Holds one row of a union dues prepay calculation: person, outstanding dues pay period, balance,
 * number to purchase, rate, total and whether purchase is allowed. Every property is nullable.
 */
#nullable enable
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MemberManager.Data.DataContracts.Accounting
{
    public class AvailablePrepayUnionDuesCalculatorItem
    {
        public Guid? PersonId { get; set; }

        public DateOnly? OutstandingDuesPayPeriod { get; set; }

        public int? Balance { get; set; }

        public long? NumberToPurchase { get; set; }

        /// <summary>
        /// Rate and Total are both stored with the database money type when mapped through the
        /// Column attribute.
        /// </summary>
        [Column (TypeName = "money")]
        public decimal? Rate { get; set; }

        [Column (TypeName = "money")]
        public decimal? Total { get; set; }

        public bool? AllowedToPurchase { get; set; }
    }
}
