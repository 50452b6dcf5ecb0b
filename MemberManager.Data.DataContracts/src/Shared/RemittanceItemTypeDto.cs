/*
 * Lookup row for a remittance item type. It holds the field or shop restriction, whether it is
 * calculated on hours worked or paid, a group number with a primary-record flag, a GL code, a
 * target charge item type and a national fund flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared
{
    public class RemittanceItemTypeDto : SimpleLookupDtoBase, ILookupDto
    {
        public int RemittanceItemTypeId { get; set; }

        [Display(Name = "Restricted To"), StringLength(5)]
        public string? RestrictedToFieldOrShop { get; set; }

        [Display(Name = "Calculated Based On"), StringLength(6)]
        public string? CalculateOnHoursWorkedOrPaid { get; set; }

        /// <summary>
        /// When set, the group must be 1 or more. Null passes, because Range skips null values.
        /// </summary>
        [Range(1, int.MaxValue, ErrorMessage = "Group # must be greater than 0")]
        public int? Group { get; set; }

        public bool IsPrimaryRecordForGroup { get; set; }

        [Display(Name = "GL Code"), StringLength(20)]
        public string? GeneralLedgerCode { get; set; }

        public int? TranslatesToChargeItemTypeId { get; set; }

        public bool IsRemittedToNationalFund { get; set; }

        /// <summary>
        /// This JsonIgnore is Newtonsoft's, the only JSON namespace imported here.
        /// </summary>
        [JsonIgnore]
        public int RecordId { get => RemittanceItemTypeId; set => RemittanceItemTypeId = value; }
    }
}
