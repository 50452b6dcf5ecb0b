/*
 * Lookup row for a payment method type, with a flag saying whether a reference number must be
 * given.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class PaymentMethodTypeDto : SimpleLookupDtoBase, ILookupDto
{
    public int PaymentMethodTypeId { get; set; }

    public bool IsReferenceNumberRequired { get; set; }

    /// <summary>
    /// Only System.Text.Json skips this alias. Newtonsoft output still includes RecordId.
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public int RecordId { get => PaymentMethodTypeId; set => PaymentMethodTypeId = value; }
}
